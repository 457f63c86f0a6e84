using UnityEngine;
using Xunit;

/// <summary>
/// How the tests start the game and look at it: a fresh start (engine, save and the game's
/// statics as at launch, the start program's scenes registered), MainScene opened, and what an
/// object at a path shows.
/// </summary>
public static class TestGame
{
    /// <summary>
    /// The game's statics as a fresh start has them (they outlive scene loads, so also tests).
    /// </summary>
    public static void ResetStatics()
    {
        NGUI_PanelManager.m_isFirstLogin = true;
        NGUI_Task.m_currentTask = ETask.Mode;
        NGUI_GameState.m_gameState = NGUI_EGameState.None;
        GameConfig.m_gameMode = EGameMode.Normal;
        GameConfig.m_gameLanguage = GameLanguage.CN;
        Mode.m_currentMode = EMode.Normal;
        Way.m_currentWay = EWay.Normal;
        TaskButton.m_currentMiddleIndex = 0;
        AxisHits.isTrigged = false;
    }

    /// <summary>
    /// Nothing built yet, an empty save, the statics fresh, every scene registered.
    /// </summary>
    public static void Fresh()
    {
        EngineHost.Reset();
        ResetStatics();
        Play.Program.RegisterScenes();
    }

    /// <summary>
    /// Loads MainScene and runs while its panels tween in.
    /// </summary>
    public static void OpenMainScene()
    {
        EngineHost.Load("MainScene");
        EngineHost.Run(1.5f);
    }

    /// <summary>
    /// A fresh start of the game with what the save holds (EncryptPref keys and values).
    /// </summary>
    public static void Start(params (string key, int value)[] saved)
    {
        Fresh();
        foreach (var s in saved) EncryptPref.SaveInt(s.key, s.value);
        OpenMainScene();
    }

    /// <summary>
    /// A test's end: no script failed on the way (the engine logs a script's exception and goes
    /// on); the statics are put back for the tests that follow either way.
    /// </summary>
    public static void End()
    {
        string failure = EngineHost.Logs.Find(l => l.Contains("Exception: "));
        ResetStatics();
        Assert.Null(failure);
    }

    public static bool On(string path) { return GameObject.Find(path) != null; }

    public static string Sprite(string path) { return GameObject.Find(path).GetComponent<UISprite>().spriteName; }

    public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
}
