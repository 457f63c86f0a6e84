// Stand-in for the Android bridge: holds the Java activity object for JNI calls; there is no Java here, so obj stays null and the Android paths stay off.
using UnityEngine;

public class AndroidHandle : MonoBehaviour
{
    private static AndroidHandle _instance;

    public static AndroidHandle instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject gObj = new GameObject("AndroidHandle");
                _instance = gObj.AddComponent<AndroidHandle>();
            }
            return _instance;
        }
    }

    public AndroidJavaObject obj;

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);
    }
}
