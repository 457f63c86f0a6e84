/*
 * Runs the continue-or-fail countdown shown after the player crashes. ShowCollider opens the panel
 * for Collider and CanNotMove failures, except in Trial mode or on the Kid way, and sends Fall
 * straight to the fail screen. While the shared game state is Collider, Update shrinks the slider
 * and hands over to GameUI_Fail when time runs out. Continue spends 800 gold to resume play, or
 * with less gold parks the countdown behind GameUI_BuyPrompt, whose Cancel calls ShowTween to come
 * back. Hide pauses time, so each path that resumes play sets timeScale back to 1 afterwards.
 */
using UnityEngine;

public class GameUI_Collider : MonoSingleton<GameUI_Collider> {
    public GameObject m_bg;
    public GameObject m_continue;
    public GameObject m_exit;
    public GameObject m_title;
    public GameObject m_slider;
    public GameObject m_colliderMgr;
    public static float m_sliderAllTime = 10f;
    /// <summary>
    /// Static, so shared by every instance; 365 minus 20 gives 345, the distance the slider bar
    /// shrinks over m_sliderAllTime.
    /// </summary>
    public static float m_sliderLength = 365f -20;
    public float m_sliderSpeed = 0f;
    public float m_sliderTime = 0;
    void Awake() {
        base.Awake();
    }
    void Start() {
        base.Start();
        UIEventListener.Get(m_continue).onClick = ContinueClick;
        UIEventListener.Get(m_exit).onClick = ExitClick;
        // Computed once here, so changing m_sliderAllTime after Start does not alter the speed;
        // with the defaults it is 345 / 10 = 34.5 width units per second.
        m_sliderSpeed = m_sliderLength / m_sliderAllTime;
        m_sliderTime = 0;
    }
    public void InitEN() {
        NGUITools.SetSprite(m_title, "Collider-Title-EN");
        NGUITools.SetUIImageButtonSprite(m_continue, "Continue-Pay-EN");
        NGUITools.SetUIImageButtonSprite(m_exit, "Exit-Pay-EN");
    }
    public void ContinueClick(GameObject obj) {

    	if (MonoSingleton<GoldNum>.instance.GetGoldNum() >= 800){
            NGUI_GameState.m_gameState = NGUI_EGameState.InGame;
            m_sliderTime = 0;
            Hide();
            MonoSingleton<GoldNum>.instance.SetGoldNum(
                MonoSingleton<GoldNum>.instance.GetGoldNum() - 800);
            // Set after Hide, which had paused time with timeScale 0.
            Time.timeScale = 1;
            MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
            MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
            ResetPointManager.Instance().ResetPoint();
    		UMengMobclick.instance.GameAnalytics_Buy("继续",1,800);
    		UMengMobclick.instance.GameAnalytics_Use("继续",1,800);
            
    	}else{
            // m_sliderTime is kept and the state stays Collider, but Hide's timeScale 0 makes
            // Time.deltaTime zero, so the countdown freezes until the buy pop-up's Cancel calls
            // ShowTween and it resumes from the same point.
            Hide();
			MonoSingleton<GameUI_BuyPrompt>.instance.m_mgr.SetActive(true);
    	}
    }

    public void payComplete()
    {
        NGUI_GameState.m_gameState = NGUI_EGameState.InGame;
        m_sliderTime = 0;
        Hide();
        Time.timeScale=1;
        ResetPointManager.Instance().ResetPoint();
    }
    public bool Buy() {
              
        Debug.Log(" collider buy ");        
        return true;
    }
    public void ExitClick(GameObject obj) {
        
        // Restores the full 365 width that the countdown shrank.
        m_slider.GetComponent<UISprite>().width = 365;
        MonoSingleton<SceneTime>.instance.Reset();
        Hide();
        
        MonoSingleton<GameUI_Fail>.instance.ShowFail();


    }
    public void ShowCollider(EFailType type) {
        if (GameConfig.m_gameMode == EGameMode.Trial)
        {
            return;
        }
        Time.timeScale = 1f;
        NGUITools.EnableButtons(m_colliderMgr, true);

        switch (type)
        {
            case EFailType.Collider:
            case EFailType.CanNotMove:
                // On the Kid way this returns after only resetting timeScale and enabling the
                // buttons, so no panel appears.
                if (Way.m_currentWay == EWay.Kid)
                {
                    return;
                }
                MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(false);
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
                NGUI_GameState.m_gameState = NGUI_EGameState.Collider;
                MonoSingleton<GameUI>.instance.m_background.SetActive(true);
                m_colliderMgr.SetActive(true);
                ShowTween();
                MonoSingleton<SceneTime>.instance.SetSceneTime();
                MonoSingleton<MoveDistance>.instance.SetMoveDistance();
                MonoSingleton<WaTuAmount>.instance.SetAmount();
                break;

            // A fall skips the paid continue and goes straight to the fail screen.
            case EFailType.Fall:
				MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(false);
				MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
				MonoSingleton<GameUI_Fail>.instance.ShowFail();
				MonoSingleton<SceneTime>.instance.SetSceneTime();
				MonoSingleton<MoveDistance>.instance.SetMoveDistance();
				MonoSingleton<WaTuAmount>.instance.SetAmount();
                break;

            default:
                Debug.Log(" 失败类型错误 " + type);
                break;
        }
    }
    public void OnGui() {
      
    }
    public void ShowTween() {
        Time.timeScale = 1;
        m_colliderMgr.SetActive(true);
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
		NGUITools.EnableButtons(m_colliderMgr, true);
		m_bg.GetComponent<UIPlayTween>().Play(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
    }
	public void Hide() {
        Time.timeScale = 0;
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        m_colliderMgr.SetActive(false);
    }

    //碰撞后，10秒进入失败界面

    void Update() {
        if (NGUI_GameState.m_gameState == NGUI_EGameState.Collider) {
            m_sliderTime += Time.deltaTime;
            // E.g. after 4 s the width is (int)(365 − 4 × 34.5) = 227; at 10 s it reaches 20, the
            // 20 left over in m_sliderLength.
            m_slider.GetComponent<UISprite>().width = (int)(365 - m_sliderTime * m_sliderSpeed);

            if (m_sliderTime >= m_sliderAllTime) {
                m_sliderTime = 0;
                Hide();
                MonoSingleton<GameUI_Fail>.instance.ShowFail();
            }
        }
    }

}
