/*
 * Lazily created, persistent singleton whose openRateLink opens a fixed store web page for rating
 * through Application.OpenURL.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class PopUpRate : MonoBehaviour
{
    private int _RateCount = 0;
    private static PopUpRate _instance;
    public static PopUpRate instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("PopUpRate");
                _instance = gObj.AddComponent<PopUpRate>();
            }
            return _instance;
        }
    }
    void Awake()
    {
        _instance = this;
        // Keeps this object across scene loads; Awake also rebinds the static reference to this
        // component.
        DontDestroyOnLoad (this);
    }

    [DllImport("__Internal")]
    private static extern void _openRateLink();
    public void openRateLink()
    {
		Application.OpenURL("http://android.myapp.com/myapp/detail.htm?apkName=com.evvarix.ExcavatorCN");
    }
}
