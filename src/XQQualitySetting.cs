/*
 * A static flag runs SetGameQuality only on the first Awake of any instance, but both singletons
 * initialise on every Awake.
 */
using UnityEngine;
using EventsPro;

public class XQQualitySetting : MonoBehaviour
{
    static bool bSetting = false;

    void Awake()
    {
        if (!bSetting)
        {
            SetGameQuality();
        }

        bSetting = true;

        UMengMobclick.instance.init();
        PayManager.instance.init();
    }

    public static void SetGameQuality()
    {
    }
}
