// Stand-in for the Android carrier billing channel behind Pay: created at start-up and kept across scenes; it takes no payments here.
using UnityEngine;

public class AndroidPay : MonoSingleton<AndroidPay>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
}
