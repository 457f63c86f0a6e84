using UnityEngine;

/// <summary>
/// NGUI panel singleton: Start sizes the background to the screen width in UIRoot units, then
/// applies the language sprites.
/// </summary>
public abstract class UI_PanelSingleton<T> : MonoSingleton<T> where T : MonoBehaviour
{
    public GameObject m_background;
    public float m_backgroundWidth;
    // Root of the panel's buttons, enabled and disabled through NGUITools.EnableButtons.
    public GameObject m_mgr;

    public abstract void InitEN();
    public abstract void ShowTween();
    public abstract void HideTween();

    /// <summary>
    /// Same width as GameUI_BuyPrompt.Init: 1136 x 640 with manualHeight 640 gives 1136.
    /// </summary>
    public new void Start()
    {
        base.Start();
        float ratio = (float)Screen.width / Screen.height;
        m_backgroundWidth = ratio * transform.root.GetComponent<UIRoot>().manualHeight;
        if (m_background != null)
        {
            m_background.GetComponent<UISprite>().width = (int)m_backgroundWidth;
        }
        InitEN();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
