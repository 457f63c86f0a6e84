using UnityEngine;

/// <summary>
/// Holds the session-wide first-login flag read by the cover panel.
/// </summary>
public class NGUI_PanelManager : MonoSingleton<NGUI_PanelManager>
{

    /// <summary>
    /// Static, so it resets only when the app restarts, not when a scene reloads.
    /// </summary>
    public static bool m_isFirstLogin = true;

    void Awake()
    {
        base.Awake();
    }


    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
