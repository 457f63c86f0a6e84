// Stand-in for the UMeng social-share SDK: the share request is logged, no share sheet opens.
using UnityEngine;

public class UMengSocial : MonoBehaviour
{
    private static UMengSocial _instance;

    public static UMengSocial instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("UMengSocial");
                _instance = gObj.AddComponent<UMengSocial>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }

    public void openShare(string text)
    {
        Debug.Log("UMeng share: " + text);
    }
}
