/*
 * Runs the in-game HUD: pause, task, help, mode and camera-switch buttons, a play-time readout,
 * and a task progress bar with a completion prompt. SetMainUIPage lays each widget out against
 * GameUI's background width, wires the click handlers and leaves the HUD hidden until something
 * shows it. The pause, task and help handlers set Time.timeScale to 0, hide the HUD and the
 * controller's controls, and hand over to GameUI_Pause, GameUI_TaskBoard or GameUI_Help, whose
 * close handlers restore time and show the HUD again. Progress arrives through SetTaskProgress,
 * and Update refreshes the timer from SceneTime every frame.
 */
using UnityEngine;

public class GameUI_MainUI : MonoSingleton<GameUI_MainUI> {
    public GameObject m_mainUIMgr;
    public GameObject m_pause;
    public GameObject m_taskBtn;
    public GameObject m_taskPrompt;
    public GameObject m_timeMgr;

    public GameObject m_timeIcon;
    public GameObject m_timeLabel;

    public GameObject m_cameraSwitch;
    public FollowCamera m_followCamera;

    public GameObject m_helpBtn;
    public GameObject m_modeBtn;

    /// <summary>
    /// Tracks the mode shown on the mode button; ModeBtnClick toggles it and sends the same value
    /// to the controller so the two stay in step.
    /// </summary>
    public ControlState m_controleState = ControlState.MOVE;
    public GameObject m_taskMgr;
    public GameObject m_taskBg;
    public GameObject m_taskFg;
    public GameObject m_taskBoarder;
    public GameObject m_taskTitle;


    public void ShowTween() {
    }

    public void HideTween() {
    }

    public void SetMainUIPage() {
        // The HUD is activated before positioning because the Set...Pos methods read sprite widths
        // through GetComponentInChildren, which skips inactive objects.
        ShowMainUI();
        SetPausePos();
        SetTaskBtnPos();
        SetTimePos();
        SetCameraSwitchPos();
        SetTaskPromptPos();
        SetHelpBtnPos();
        SetModeBtnPos();

        UIEventListener.Get(m_pause).onClick = PauseClick;
        UIEventListener.Get(m_cameraSwitch).onClick = CameraSwitchClick;
        UIEventListener.Get(m_taskBtn).onClick = TaskBtnClick;
        UIEventListener.Get(m_helpBtn).onClick = HelpBtnClick;
        UIEventListener.Get(m_modeBtn).onClick = ModeBtnClick;

        // In Trial mode the task button is hidden, so TaskBtnClick cannot be reached from the HUD.
        if (GameConfig.m_gameMode == EGameMode.Trial)
            m_taskBtn.SetActive(false);

        HideMainUI();
    }

    /// <summary>
    /// The bar is 376 units at full progress, so 0.5 gives a width of 188. At 1.0 or more the
    /// border blinks on at 0 s, off at 0.3 s, on at 0.6 s and off at 0.9 s; also at 0.9 s the whole
    /// progress group is hidden for the last task, or the bar is emptied for the next one. All
    /// delays run on scaled time.
    /// </summary>
    public void SetTaskProgress(float percent, bool bLastTask) {
        if (percent >= 1.0f) {
            m_taskFg.GetComponent<UISprite>().width = (int)(376 * percent);

            Invoke("ShowTaskBoarder", 0.0f);
            Invoke("HideTaskBoarder", 0.3f);
            Invoke("ShowTaskBoarder", 0.6f);
            Invoke("HideTaskBoarder", 0.9f);
            if (bLastTask) {
                Invoke("HideTaskProgress", 0.9f);
            } else {
                Invoke("ResetProgress", 0.9f);
            }
        } else {
            m_taskFg.GetComponent<UISprite>().width = (int)(376 * percent);
        }
    }

    public void HideTaskProgress() {
        m_taskMgr.SetActive(false);
    }

    public void ResetProgress() {
        m_taskFg.GetComponent<UISprite>().width = 0;
    }

    public void ShowTaskBoarder() {
        m_taskBoarder.SetActive(true);
    }

    public void HideTaskBoarder() {
        m_taskBoarder.SetActive(false);
    }




    /// <summary>
    /// Plays the click sound, then toggles between MOVE and DIG, sends the new state to the
    /// controller and swaps the button sprite for the current language; for a language other than
    /// CN or EN only the sound plays.
    /// </summary>
    public void ModeBtnClick(GameObject obj) {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        if (GameConfig.m_gameLanguage == GameLanguage.CN) {
            if (m_controleState == ControlState.MOVE) {
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("SetControlState", ControlState.DIG);
                m_controleState = ControlState.DIG;
                NGUITools.SetUIImageButtonSprite(m_modeBtn, "DigCN");
            } else if (m_controleState == ControlState.DIG) {
                m_controleState = ControlState.MOVE;
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("SetControlState", ControlState.MOVE);
                NGUITools.SetUIImageButtonSprite(m_modeBtn, "MoveCN");
            }
        } else if (GameConfig.m_gameLanguage == GameLanguage.EN) {
            if (m_controleState == ControlState.MOVE) {
                m_controleState = ControlState.DIG;
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("SetControlState", ControlState.DIG);
                NGUITools.SetUIImageButtonSprite(m_modeBtn, "DigEN");
            } else if (m_controleState == ControlState.DIG) {
                m_controleState = ControlState.MOVE;
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("SetControlState", ControlState.MOVE);
                NGUITools.SetUIImageButtonSprite(m_modeBtn, "MoveEN");
            }
        }

    }

    public void HelpBtnClick(GameObject obj) {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        NGUI_GameState.m_gameState = NGUI_EGameState.Help;
        // Freezes scaled time while help is open; GameUI_Help.ReturnClick sets it back to 1.
        Time.timeScale = 0;
        m_mainUIMgr.SetActive(false);
        MonoSingleton<GameUI_Help>.instance.ShowTween();
		MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
    }

    /// <summary>
    /// The prompt slides from y 300 down to y 220 at a left-edge x offset taken from the pause
    /// button's sprite width plus 90, and it starts hidden.
    /// </summary>
    public void SetTaskPromptPos() {
        m_taskPrompt.GetComponent<TweenPosition>().from = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_pause.GetComponentInChildren<UISprite>().width / 2f) + 90, 300, 0);
        m_taskPrompt.GetComponent<TweenPosition>().to = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_pause.GetComponentInChildren<UISprite>().width / 2f) + 90, 220, 0);
        m_taskPrompt.SetActive(false);

    }

    public void SetTaskPromptContentAndPlayTween(int index) {
        if (GameConfig.m_gameLanguage == GameLanguage.CN) {
            // The index is zero-based and shown one-based, so index 0 gives Task1Completed! in EN.
            m_taskPrompt.GetComponent<UILabel>().text = "任务" + (index + 1).ToString() + "完成！";
        } else if (GameConfig.m_gameLanguage == GameLanguage.EN) {
            m_taskPrompt.GetComponent<UILabel>().text = "Task" + (index + 1).ToString() + "Completed!";
        }
        TaskPromptTween();
    }

    public void TaskPromptTween() {
        m_taskPrompt.SetActive(true);
        m_taskPrompt.GetComponent<UIPlayTween>().Play(true);
        // Hides the prompt two seconds after the tween starts, counted in scaled time.
        Invoke("TaskPromptInactive", 2.0f);
    }

    public void TaskPromptInactive() {
        m_taskPrompt.SetActive(false);
    }
    void OnGUI() {
    }


    public void TaskBtnClick(GameObject obj) {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        HideMainUI();
        Time.timeScale = 0;
        MonoSingleton<GameUI_TaskBoard>.instance.ShowTaskBoard();
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
    }

    public void SetPausePos() {
        // Left-edge layout: x is half the background width to the left, plus half the sprite width
        // and a margin, so the button's left side sits 20 units in; the task, help and mode
        // buttons use 17. MakePixelPerfect resizes the tween-target sprite to its source size.
        m_pause.transform.localPosition = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_pause.GetComponentInChildren<UISprite>().width / 2f) + 20, 343, 0);
        m_pause.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void SetTaskBtnPos() {
        m_taskBtn.transform.localPosition = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_taskBtn.GetComponentInChildren<UISprite>().width / 2f) + 17, 240, 0);
        m_taskBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void SetTimePos() {
        // The timer sits 150 units in from the right edge, and unlike the buttons this offset does
        // not depend on a sprite width.
        m_timeMgr.transform.localPosition = new Vector3((MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) - 150, 350, 0);
        m_timeIcon.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void SetCameraSwitchPos() {
        // Mirrors the left-edge buttons on the right: with width 1366 and a 100-wide sprite, x =
        // 683 - 50 - 20 = 613.
        m_cameraSwitch.transform.localPosition = new Vector3((MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) - (m_cameraSwitch.GetComponentInChildren<UISprite>().width / 2f) - 20, 270, 0);
        m_cameraSwitch.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void SetHelpBtnPos() {
        m_helpBtn.transform.localPosition = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_helpBtn.GetComponentInChildren<UISprite>().width / 2f) + 17, 145, 0);
        m_helpBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void SetModeBtnPos() {
        m_modeBtn.transform.localPosition = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_modeBtn.GetComponentInChildren<UISprite>().width / 2f) + 17, -100, 0);
        m_modeBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void PauseClick(GameObject obj) {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);        
        m_mainUIMgr.SetActive(false);
        // Time stays frozen until a handler on GameUI_Pause sets it back to 1.
        Time.timeScale = 0;
        MonoSingleton<GameUI_Pause>.instance.ShowPause();
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
    }

    public void CameraSwitchClick(GameObject obj) {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        m_followCamera.ChangeView();
    }

    public void SetTotalTime(float time) {
        m_timeLabel.GetComponent<UILabel>().text = NGUITools.FormatTime(time);
    }

    public void ShowMainUI() {
        m_mainUIMgr.SetActive(true);
    }

    /// <summary>
    /// Only the buttons and the timer are turned off; the HUD root and the task progress group stay
    /// active.
    /// </summary>
    public void HideButtons() {
        m_pause.SetActive(false);
        m_taskBtn.SetActive(false);
        m_helpBtn.SetActive(false);
        m_modeBtn.SetActive(false);
        m_timeMgr.SetActive(false);
        m_cameraSwitch.SetActive(false);
		MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
    }

    public void HideMainUI() {
        if (m_mainUIMgr) {
            m_mainUIMgr.SetActive(false);
        }
    }

    public void InitEN() {
        NGUITools.SetUIImageButtonSprite(m_modeBtn, "MoveEN");
        NGUITools.SetSprite(m_taskTitle, "Mission-Progress-TitleEN");
    } 

    void Awake() {

        base.Awake();
    }

	
    void Start(){
        base.Start();
        // The CN title sprite is given a fixed size of 144 by 27; InitEN instead swaps in the EN
        // title sprite.
        if (GameConfig.m_gameLanguage == GameLanguage.CN) {
            m_taskTitle.GetComponent<UISprite>().width = 144;
            m_taskTitle.GetComponent<UISprite>().height = 27;
        }

        // Requires an active object named FollowCamera in the loaded scene, since GameObject.Find
        // returns null otherwise and GetComponent would then throw.
        m_followCamera = GameObject.Find("FollowCamera").GetComponent<FollowCamera>();


    }
	
    void Update(){
        // The readout refreshes every frame from SceneTime's current scene time, including while
        // time is frozen.
        SetTotalTime(MonoSingleton<SceneTime>.instance.m_currentSceneTime);
    }
}
