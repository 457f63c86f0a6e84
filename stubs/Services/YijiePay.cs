// Stand-in for the Yijie billing SDK channel behind Pay: created at start-up and kept across scenes; it takes no payments here.
using UnityEngine;

public class YijiePay : MonoSingleton<YijiePay>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
}
