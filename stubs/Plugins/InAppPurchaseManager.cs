// Stand-in for the iOS in-app purchase plug-in (StoreKit): InAppPurchaseManager; there is no store here, so a purchase is logged and never completes.
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
    private static InAppPurchaseManager _instance;

    public static InAppPurchaseManager instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("InAppPurchaseManager");
                _instance = gObj.AddComponent<InAppPurchaseManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }

    // Answers unpaid: no product-bought event follows.
    public void buyProduct(string productId)
    {
        Debug.Log("InAppPurchaseManager buyProduct " + productId + ": no store, not bought");
    }
}
