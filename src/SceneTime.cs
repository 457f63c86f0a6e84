/*
 * Counts play time each frame while the UI is InGame. In Normal mode the time goes into the
 * lifetime total m_time and the per-level m_currentSceneTime. In Trial mode it goes into demoTime,
 * and the trial ends once demoTime reaches GameUI_Trial.m_trialTime. The total is loaded in Start
 * for Normal mode and saved only by SetSceneTime, which also sends progress on the six time
 * achievements and reports the score.
 */
using UnityEngine;

public class SceneTime : MonoSingleton<SceneTime>
{
    public float m_time;
    private float demoTime;
    public float DemoTime {
        get {
            return demoTime;
        }
        set {
            demoTime = value;
        }
    }
	public float m_currentSceneTime;
    public string m_timeKey = "SceneTime";
    public float GetSceneTime()
    {
        return m_time;
    }
    public void SetSceneTime()
    {
        EncryptPref.SaveFloat(m_timeKey, m_time);
        // Progress is sent against all six thresholds, given in seconds from 600 up to 180000, on
        // every save.
        GameCenter.instance.submitAchievement(m_time, 10f * 60, EPrestige.Time10m);
        GameCenter.instance.submitAchievement(m_time, 30f * 60, EPrestige.Time30m);
        GameCenter.instance.submitAchievement(m_time, 60f * 60, EPrestige.Time1h);
        GameCenter.instance.submitAchievement(m_time, 2f * 3600, EPrestige.Time2h);
        GameCenter.instance.submitAchievement(m_time, 5f * 3600, EPrestige.Time5h);
        GameCenter.instance.submitAchievement(m_time, 50f * 3600, EPrestige.Time50h);
        GameCenter.instance.reportScore((int)m_time, GameCenterScore.Time);
    }
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
	/// <summary>
	/// Clears the per-level and trial timers but keeps the lifetime total.
	/// </summary>
	public void Reset()
	{
		m_currentSceneTime = 0;
		demoTime = 0;
	}
	public void OnGUI()
	{

	}

	void Start ()
	{
		base.Start ();
		// Start runs once on this persistent object, so the mode at that moment decides whether
		// the total is loaded.
		if(GameConfig.m_gameMode == EGameMode.Trial)
		{
			demoTime = 0f;	
		}
		else if(GameConfig.m_gameMode == EGameMode.Normal)
		{
			m_time = EncryptPref.GetFloat(m_timeKey,0f);
		}
	}
	
	void Update ()
	{
		if(GameConfig.m_gameMode == EGameMode.Trial && NGUI_GameState.m_gameState == NGUI_EGameState.InGame)
		{
			demoTime += Time.deltaTime;
            // m_isShow keeps the trial panel from opening twice; a timeScale of 0 makes deltaTime
            // 0, so every timer in Update stops advancing.
            if (demoTime >= GameUI_Trial.m_trialTime && !GameUI_Trial.instance.m_isShow)
			{
				
                GameUI_Trial.instance.m_isShow = true;
                GameUI_Trial.instance.ShowTrial();
				Time.timeScale = 0;
			}
		}
		if(GameConfig.m_gameMode == EGameMode.Normal  && NGUI_GameState.m_gameState == NGUI_EGameState.InGame)
		{
			m_time += Time.deltaTime;
			m_currentSceneTime+=Time.deltaTime;
			// The bands don't overlap, so each frame completes only the achievement whose band
			// holds the total: an m_time of 4000 falls in 3600 to 7200 and completes Time1h.
			if(m_time >= 600 && m_time < 1800)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time10m);
			}
			if(m_time >= 1800 && m_time < 3600)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time30m);
			}
			if(m_time >= 3600 && m_time < 7200)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time1h);
			}
			if(m_time >= 7200 && m_time < 18000)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time2h);
			}
			if(m_time >= 18000 && m_time < 180000)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time5h);
			}
			if(m_time >= 180000)
			{
				MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GameTime,EPrestige.Time50h);
			}
		}
	}
}
