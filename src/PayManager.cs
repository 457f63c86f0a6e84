/*
 * Drives payments: on Android it forwards initialization and purchase requests to a native object,
 * and success callbacks, given an index or an index string, add the matching gold amount and
 * report the payment to analytics. OnPay initializes lazily, and the _init flag lets init run its
 * body at most once per instance. A separate callback saves a received user id in PlayerPrefs and
 * refreshes its display.
 */
using UnityEngine;

public class PayManager : MonoBehaviour {

    private static PayManager _instance;

    public static PayManager instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("PayManager");
                _instance = gObj.AddComponent<PayManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Awake rebinds the static reference to this component, which then survives scene loads.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }

    private bool _init = false;

    public void init()
    {
        if (_init) return;
        if (Application.platform == RuntimePlatform.Android && AndroidHandle.instance.obj != null)
        {
            AndroidHandle.instance.obj.Call("Pay_init");
        }
        _init = true;
    }

    public void OnPay(int index)
    {
        Debug.Log("OnPay:"+index);
        if(!_init)init();
        if (Application.platform == RuntimePlatform.Android && AndroidHandle.instance.obj != null)
        {
            AndroidHandle.instance.obj.Call("Pay_payGold",index);
        }
    }

    public void payScuccess_callback_android(string indexstr)
    {
        MonoSingleton<GUILog>.instance.Log("indexstr = " + indexstr);
        // Convert.ToInt32 throws on a non-numeric string such as "abc".
        payScuccess_callback(System.Convert.ToInt32(indexstr));
    }

    public void payScuccess_callback(int index)
    {
		Debug.Log("payScuccess_callback: "+index);
        // Index -1, or one past the last price, returns without crediting or reporting anything.
        if (index < 0 || index >= GoldPrice.m_GoldPrice.Length) return;
        GoldPrice.GoldStuct gs = GoldPrice.m_GoldPrice[index];

		//统计
		UMengMobclick.instance.GameAnalytics_Pay(gs.nPrice, 0, gs.nGold);

        MonoSingleton<GoldNum>.instance.SetGoldNum(MonoSingleton<GoldNum>.instance.GetGoldNum() + gs.nGold);
    }

    private void initsuccess_callback(string userid)
    {
        if (string.IsNullOrEmpty(userid)) return;
        // An id of "0" is treated like an empty one and is not saved.
        if (userid.Equals("0")) return;
        PlayerPrefs.SetString("UserID", userid);
        if (NGUI_CoverUserID.instance != null)
        {
            NGUI_CoverUserID.instance.UpdateUserID();
        }
    }
}
