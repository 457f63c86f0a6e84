/*
 * Prepares the in-game UI when a level scene starts. Awake strips the Animation components from
 * every object tagged "Static" and static-batches each one. Start has each sub-panel set up its
 * page, closes the finish, pause and main panels, and puts the game in the Cruise state with music
 * paused and scene time reset. InitEN swaps the sub-panels to English art only when the configured
 * language is EN.
 */
using UnityEngine;

public class GameUI : UI_PanelSingleton<GameUI>
{
    void Awake()
    {
        base.Awake();
        GameObject[] ar = GameObject.FindGameObjectsWithTag("Static");
        for(int i =0;i<ar.Length;i++)
        {    
            Animation[] ans = ar[i].GetComponents<Animation>();
            Debug.Log("animas = "+ans.Length);
            
            for(int j=0;j<ans.Length;j++)
            {
                // Statically batched meshes can no longer move, so every Animation on the object
                // is destroyed before Combine.
                GameObject.DestroyObject(ans[j]);
            }
            
             StaticBatchingUtility.Combine(ar[i]);
        }
       
    }
    public override void InitEN()
    {
        if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            MonoSingleton<GameUI_Finish>.instance.InitEN();
            MonoSingleton<GameUI_MainUI>.instance.InitEN();
            MonoSingleton<GameUI_Pause>.instance.InitEN();
            MonoSingleton<GameUI_Prestige>.instance.InitEN();
            MonoSingleton<GameUI_TaskBoard>.instance.InitEN();
            MonoSingleton<GameUI_Collider>.instance.InitEN();
            MonoSingleton<GameUI_Fail>.instance.InitEN();
            MonoSingleton<GameUI_Trial>.instance.InitEN();
        }
    }
    public override void ShowTween()
    {
    }
    public override void HideTween()
    {
    }
	void Start () {
        base.Start();
        Show();
        MonoSingleton<GameUI_MainUI>.instance.SetMainUIPage();
        MonoSingleton<GameUI_Prestige>.instance.SetPrestigePage();
        MonoSingleton<GameUI_Pause>.instance.SetPausePage();
        MonoSingleton<GameUI_Finish>.instance.SetFinishPage();
        MonoSingleton<GameUI_Help>.instance.SetHelpPage();
        MonoSingleton<GameUI_Fail>.instance.SetBtnPos();
        MonoSingleton<GameUI_BuyPrompt>.instance.Init();
        m_background.SetActive(false);

        MonoSingleton<GameUI_Finish>.instance.FinishInactive();
        MonoSingleton<GameUI_Pause>.instance.PauseInactive();

        //隐藏主界面

        MonoSingleton<GameUI_MainUI>.instance.HideMainUI();
        // This is the same state that YesClick and NextBtnClick set before loading a level.
        NGUI_GameState.m_gameState = NGUI_EGameState.Cruise;

        //暂停背景音乐
        MonoSingleton<NGUI_Sound>.instance.PauseMusic();

        MonoSingleton<SceneTime>.instance.Reset();

        GamePrestige prestige = MonoSingleton<GamePrestige>.instance;
	}
    void OnGUI()
    {          
    }
	void Update () {
  	}
}
