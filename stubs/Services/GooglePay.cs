// Stand-in for the Google Play billing channel behind Pay: created at start-up and kept across scenes; it takes no payments here.
using UnityEngine;

public class GooglePay : MonoSingleton<GooglePay>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
}
