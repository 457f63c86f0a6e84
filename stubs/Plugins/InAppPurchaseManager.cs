// Stand-in for the iOS in-app purchase plug-in (StoreKit): InAppPurchaseManager; there is no store here, so a purchase is logged and never completes.
using UnityEngine;

public class InAppPurchaseManager : MonoSingleton<InAppPurchaseManager>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    // Answers unpaid: no product-bought event follows.
    public void buyProduct(string productId)
    {
        Debug.Log("InAppPurchaseManager buyProduct " + productId + ": no store, not bought");
    }
}
