// Stand-in for the Android bridge: holds the Java activity object for JNI calls; there is no Java here, so obj stays null and the Android paths stay off.
using UnityEngine;

public class AndroidHandle : MonoSingleton<AndroidHandle>
{
    public AndroidJavaObject obj;

    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
}
