/*
 * Pop-up that GameUI_Collider opens when a continue costs more gold than the player has. Buy opens
 * the gold shop and Cancel returns to the collision countdown; both close the pop-up by
 * deactivating m_mgr.
 */
using UnityEngine;

public class GameUI_BuyPrompt : MonoSingleton<GameUI_BuyPrompt>
{
    public GameObject m_buy;
    public GameObject m_cancel;
    public GameObject m_content;
    public GameObject m_mgr;
    public GameObject m_bg;

    void Awake()
    {
        base.Awake();
    }
    void Start()
    {
        base.Start();
    }
    public void Init()
    {
        UIEventListener.Get(m_buy).onClick = BuyClick;
        UIEventListener.Get(m_cancel).onClick = CancelClick;
        float ratio = (float)Screen.width / Screen.height;
        // Stretches the background to the screen's aspect at the UI root's fixed height, e.g.
        // 1920x1080 with manualHeight 640 gives (int)(1.777 × 640) = 1137.
        m_bg.GetComponent<UISprite>().width = (int)(ratio * transform.root.GetComponent<UIRoot>().manualHeight);
    }
    public void BuyClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        m_mgr.SetActive(false);
        MonoSingleton<GoldShop>.instance.InitAndShow();
    }
    public void CancelClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        m_mgr.SetActive(false);
        MonoSingleton<GameUI_Collider>.instance.ShowTween();
    }
    void Update()
    {

    }
}
