// Stand-in for the billing front end (the payment SDK facade): answers unpaid; a purchase is logged and payComplete never comes, unless a test has set m_testPays.
using UnityEngine;

public class Pay : MonoSingleton<Pay>
{
    // Set only by a test's own code: then PayForMoney answers paid by sending "payComplete" to the
    // target. Nothing in the game, the start program or settings sets it.
    public bool m_testPays = false;

    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    // On success the SDK sends "payComplete" to callbackTarget; here there is no billing.
    public void PayForMoney(GameObject callbackTarget, string payName, string productKey, string payDesc)
    {
        string who = (callbackTarget != null) ? callbackTarget.name : "no target";
        if (!m_testPays)
        {
            Debug.Log("Pay " + productKey + " for " + who + ": no billing here, not paid");
            return;
        }
        Debug.Log("Pay " + productKey + " for " + who + ": paid (test)");
        if (callbackTarget != null) callbackTarget.SendMessage("payComplete");
    }
}
