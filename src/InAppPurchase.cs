/*
 * Maps a numeric product index to a store product identifier for buying, and maps a bought
 * identifier back to its index to credit the player through PayManager. The same position is used
 * both ways, so entry i here must line up with the GoldPrice entry i that PayManager reads.
 */
using UnityEngine;
using EventsPro;
using System.Runtime.InteropServices;
public class InAppPurchase : MonoBehaviour
{
    /// <summary>
    /// Order matters: a product's position in this array is the index passed to PayManager's
    /// success callback.
    /// </summary>
    private static string[] nProductIDs = { "com.dratetro.lanlevex.GodBlade.RMB6", "com.dratetro.lanlevex.GodBlade.RMB18", "com.dratetro.lanlevex.GodBlade.RMB30", "com.dratetro.lanlevex.GodBlade.RMB68", "com.dratetro.lanlevex.GodBlade.RMB98", "com.dratetro.lanlevex.GodBlade.RMB128" };

    [DllImport("__Internal")]
    private static extern void _showMessage(string title, string message, string ok);
    private static InAppPurchase _instance;
    /// <summary>
    /// Creates a host GameObject carrying this component on first access if none exists yet.
    /// </summary>
    public static InAppPurchase instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("InAppPurchase");
                _instance = gObj.AddComponent<InAppPurchase>();
            }
            return _instance;
        }
    }


    public void BuyIndex(uint index)
    {
        // Out-of-range indices are ignored silently; being unsigned, the index can't be negative.
        if (index >= nProductIDs.Length) return;
        InAppPurchaseManager.instance.buyProduct(nProductIDs[index]);
    }

    private static void onProductBought(CEvent e)
    {
        string productIdentifier = (string)e.data;
        Debug.Log("STORE KIT GOT BUY: " + productIdentifier);
        // Linear search; an identifier not found here credits nothing.
        for (int i = 0; i < nProductIDs.Length; i++)
        {
            if (nProductIDs[i].Equals(productIdentifier))
            {
                PayManager.instance.payScuccess_callback(i);
                break;
            }
        }
    }

    private static void onTransactionFailed()
    {
    }
}
