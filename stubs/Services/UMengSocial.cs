// Stand-in for the UMeng social-share SDK: the share request is logged, no share sheet opens.
using UnityEngine;

public class UMengSocial : MonoSingleton<UMengSocial>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    public void openShare(string text)
    {
        Debug.Log("UMeng share: " + text);
    }
}
