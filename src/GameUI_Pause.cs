/*
 * Runs the pause menu opened from the HUD's pause button. SetPausePage wires the again, continue
 * and main-menu buttons while the menu is briefly active. ShowPause sets the Pause state, shows
 * GameUI's shared background and plays the title and background tweens forward. Each button
 * handler sets Time.timeScale back to 1 and calls HidePause, which reverses the tweens and turns
 * the menu off half a second later. Again reloads the current level, main loads the main scene,
 * and continue returns to the HUD and controls.
 */
using UnityEngine;

public class GameUI_Pause : MonoSingleton<GameUI_Pause> {
    public GameObject m_pauseMgr;
    public GameObject m_pauseTitle;

    public GameObject m_pauseContinueBtn;
    public GameObject m_pauseMainBtn;
    public GameObject m_pauseAgainBtn;

    public void InitEN() {
        m_pauseTitle.GetComponent<UISprite>().spriteName = "Pause-EN";
        m_pauseTitle.GetComponent<UISprite>().MakePixelPerfect();
        NGUITools.SetUIImageButtonSprite(m_pauseAgainBtn, "OnceMore-EN");
        NGUITools.SetUIImageButtonSprite(m_pauseContinueBtn, "Continue-EN");
        NGUITools.SetUIImageButtonSprite(m_pauseMainBtn, "Return-Main-EN");

    }
    public void SetPausePage() {
        m_pauseMgr.SetActive(true);

        UIEventListener.Get(m_pauseAgainBtn).onClick = AgainClick;
        UIEventListener.Get(m_pauseContinueBtn).onClick = ContinueClick;
        UIEventListener.Get(m_pauseMainBtn).onClick = MainClick;
		

        m_pauseMgr.SetActive(false);
    }

    public void AgainClick(GameObject obj) {
        // Time scale is restored and SceneTime reset before the level is loaded again.
        NGUI_GameState.m_gameState = NGUI_EGameState.Cruise;
        Time.timeScale = 1;
        MonoSingleton<SceneTime>.instance.Reset();
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        if (GameConfig.m_gameMode == EGameMode.Trial) {
            // Trial levels are looked up by scene name; Normal levels are loaded by index.
            GameScene.LoadLevel(Mode.m_trialSceneName[GameConfig.m_currentIndex]);
        } else if (GameConfig.m_gameMode == EGameMode.Normal) {
            GameScene.LoadLevel(GameConfig.m_currentIndex);
        }

        HidePause();
    }

    public void ContinueClick(GameObject obj) {
        NGUI_GameState.m_gameState = NGUI_EGameState.InGame;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        // Time must run again before HidePause, because the delayed PauseInactive call counts
        // scaled time and would not fire at a time scale of 0.
        Time.timeScale = 1;
        HidePause();
		MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
    }

    public void MainClick(GameObject obj) {
        NGUI_GameState.m_gameState = NGUI_EGameState.Task;
        Time.timeScale = 1;
        MonoSingleton<SceneTime>.instance.Reset();
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        GameScene.LoadLevel(GameScene.m_mainScene);
        HidePause();
    }

    public void ShowPause() {
        NGUI_GameState.m_gameState = NGUI_EGameState.Pause;
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        m_pauseMgr.SetActive(true);
        ShowTween();
        //Set Score
        MonoSingleton<SceneTime>.instance.SetSceneTime();
        MonoSingleton<MoveDistance>.instance.SetMoveDistance();
        MonoSingleton<WaTuAmount>.instance.SetAmount();
    }

    public void HidePause() {
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        // Closing the menu brings the HUD root back, whichever button was pressed.
        MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
        HideTween();
    }

    public void ShowTween() {
        m_pauseTitle.GetComponent<UIPlayTween>().Play(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
    }

    public void HideTween() {
        m_pauseTitle.GetComponent<UIPlayTween>().Play(false);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(false);
        // The menu stays active for 0.5 s so the reversed tweens can play before it is turned off.
        Invoke("PauseInactive", 0.5f);
    }

    public void PauseInactive() {
        m_pauseMgr.SetActive(false);
    }
    void Awake() {
        base.Awake();
    }
    public void Show() {
        m_pauseMgr.SetActive(true);
    }

    public void Hide() {
        m_pauseMgr.SetActive(false);
    }
	
    void Start(){
        base.Start();
	}
	
    void Update(){
    }
}
