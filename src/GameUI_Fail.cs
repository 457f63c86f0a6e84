/*
 * Game-over panel. ShowFail logs the failed level, sets the Fail state, pauses time, hides the
 * controls and shows the background and panel with their tweens. Yes replays the current level and
 * No returns to the main scene. Both choices restore timeScale before HideFail, whose reverse
 * tweens end with FailInactive after 0.2 s.
 */
using UnityEngine;

public class GameUI_Fail : MonoSingleton<GameUI_Fail>
{
    public GameObject m_title;
    public GameObject m_yes;
    public GameObject m_no;
    public GameObject m_share;
    public GameObject m_comment;
    public GameObject m_failMgr;
    void Awake()
    {
        base.Awake();
    }
    public void InitEN()
    {
        m_title.GetComponent<UISprite>().spriteName = "GameOver-Title-EN";
        m_title.GetComponent<UISprite>().MakePixelPerfect();
        NGUITools.SetUIImageButtonSprite(m_yes, "Yes-EN");
        NGUITools.SetUIImageButtonSprite(m_no, "Exit-EN");
    }
    
    public void ShowFail()
    {
        //统计关卡失败
        UMengMobclick.instance.GameAnalytics_FailLevel(GameConfig.m_currentIndex+1);

        NGUI_GameState.m_gameState = NGUI_EGameState.Fail;
        // This stops scaled time; YesClick and NoClick set it back to 1 before loading.
        Time.timeScale = 0;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Fail);
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        // The background belongs to GameUI and is shared with the collider and finish panels;
        // HideFail switches it off again.
        m_failMgr.SetActive(true);
        ShowTween();
    }
    public void HideFail()
    {
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        // Re-activates the main HUD that ShowCollider turned off before the fail screen.
        MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
        HideTween();
    }
    public void ShowTween()
    {
        m_title.GetComponent<UIPlayTween>().Play(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
    }
    public void HideTween()
    {
        m_title.GetComponent<UIPlayTween>().Play(false);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(false);
        // Invoke runs on scaled time and does not fire while timeScale is 0, so both buttons
        // restore it before calling HideFail.
        Invoke("FailInactive", 0.2f);                
    }
    public void FailInactive()
    {                   
        m_failMgr.SetActive(false);
    }
    /// <summary>
    /// Briefly activates the panel so the button transforms can be edited; they sit 200 and 100
    /// units in from the right edge of a board m_backgroundWidth wide.
    /// </summary>
    public void SetBtnPos()
    {      
        m_failMgr.SetActive(true);
        // E.g. with m_backgroundWidth 1136, share x = 568 − 200 = 368 and comment x = 568 − 100 =
        // 468; y and z are kept.
        m_share.transform.localPosition = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            - 200, m_share.transform.localPosition.y, m_share.transform.localPosition.z);
        m_comment.transform.localPosition = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            - 100, m_comment.transform.localPosition.y, m_comment.transform.localPosition.z);      
        // The panel stays inactive until ShowFail switches it on.
        m_failMgr.SetActive(false);
    }
	void Start () {
        base.Start();
        UIEventListener.Get(m_yes).onClick = YesClick;
        UIEventListener.Get(m_no).onClick = NoClick;
        UIEventListener.Get(m_share).onClick = ShareClick;
        UIEventListener.Get(m_comment).onClick = CommentClick;
	}    
    public void CommentClick(GameObject obj)
    {
    }
    public void ShareClick(GameObject obj)
    {
    }
	public void NoClick(GameObject obj) {
        // Task is the state for the main scene; Yes sets Cruise instead.
        NGUI_GameState.m_gameState = NGUI_EGameState.Task;
        Time.timeScale = 1;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        GameScene.LoadLevel(GameScene.m_mainScene);
        HideFail();
	}
    public void YesClick(GameObject obj)
    {
        NGUI_GameState.m_gameState = NGUI_EGameState.Cruise;
        Time.timeScale = 1;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        
        // Normal mode reloads by build index, Trial by name from the trial scene list.
        if (GameConfig.m_gameMode == EGameMode.Normal)
        {
            GameScene.LoadLevel(GameConfig.m_currentIndex);
        }

        else if(GameConfig.m_gameMode==EGameMode.Trial){
            GameScene.LoadLevel(Mode.m_trialSceneName[GameConfig.m_currentIndex]);
        }

        HideFail();
    }
    void Update()
    {

    }
}
