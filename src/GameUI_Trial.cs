/*
 * Runs the trial pop-up, which offers to unlock the Mini or Huge excavator or to quit to the main
 * scene. ShowTrial hides the main UI, sets the Collider state and fades the panel in.
 * ContinueClick pauses the game and starts a payment that completes through payComplete. Both
 * payComplete and the exit button end in ExitClick, which restores time, loads the main scene and
 * fades the panel out.
 */
using UnityEngine;

public class GameUI_Trial : MonoSingleton<GameUI_Trial>
{
	public GameObject m_bg;
	public GameObject m_unlock;
	public GameObject m_exit;
	public GameObject m_title;
	public GameObject m_money;
	public GameObject m_trialMgr;

    public bool m_isShow = false;

    public static float m_trialTime = 20.0f;
	
	void Awake() 
	{
		base.Awake();
	}
	// Use this for initialization
	void Start()
	{
		base.Start();

		// init listener
		UIEventListener.Get(m_unlock).onClick = ContinueClick;
		UIEventListener.Get(m_exit).onClick = ExitClick;
	}
	
	public void InitEN()
	{
		NGUITools.SetSprite(m_title, "trial-title-EN");
		NGUITools.SetSprite(m_money, "trial-money-EN");
		NGUITools.SetUIImageButtonSprite(m_unlock, "unlock-EN");
		NGUITools.SetUIImageButtonSprite(m_exit, "Cancel-EN");
	}

    /// <summary>
    /// On payment completion, time resumes and SetExcavator is called with index 1 for Mini or 2
    /// for Huge and value 1, before the trial is left.
    /// </summary>
    public void payComplete()
    {
        Time.timeScale = 1.0f;

        if (Mode.m_currentMode == EMode.Mini)
            MonoSingleton<ExcavatorOwn>.instance.SetExcavator(1, 1);
        else if(Mode.m_currentMode == EMode.Huge)
            MonoSingleton<ExcavatorOwn>.instance.SetExcavator(2, 1);
        else if (Mode.m_currentMode == EMode.Normal)
            Debug.Log(" trial can not be normal! ");

        // quit trial
        ExitClick(gameObject);
    }

    public void ContinueClick(GameObject obj)
    {
        // Time is frozen while the payment runs, and this object is passed to PayForMoney;
        // payComplete and ExitClick set the scale back to 1.
        Time.timeScale = 0.0f;

        MonoSingleton<Pay>.instance.PayForMoney(gameObject, string.Empty, "gas", string.Empty);
    }

	public void ExitClick(GameObject obj)
	{
        NGUI_GameState.m_gameState = NGUI_EGameState.Task;

        m_isShow = false;

		MonoSingleton<SceneTime>.instance.Reset();
		Time.timeScale = 1.0f;
		
		MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
		GameScene.LoadLevel(GameScene.m_mainScene);
        HideTrial();
	}
	
	public void ShowTrial()
	{
        Debug.Log(" ShowTrial ");
        MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(false);
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
        NGUI_GameState.m_gameState = NGUI_EGameState.Collider;
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        m_trialMgr.SetActive(true);
        ShowTween();
	}

    public void HideTrial()
	{
        HideTween();
    }
	
	public void ShowTween()
	{
		m_bg.GetComponent<UIPlayTween>().Play(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
    }

	public void HideTween()
	{
		m_bg.GetComponent<UIPlayTween>().Play(false);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(false);
        // Both deactivations wait for the alpha tween's duration so the fade-out can finish first.
        // Invoke runs on scaled time, which ExitClick has already set back to 1.
        Invoke("TrialInactive", m_bg.GetComponent<TweenAlpha>().duration);
        Invoke("BGInactive", m_bg.GetComponent<TweenAlpha>().duration);
    }

    public void BGInactive()
    {
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
    }

    public void TrialInactive()
    {
        m_trialMgr.SetActive(false);
        MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
    }

    // Update is called once per frame
    void Update()
	{
	
	}
}
