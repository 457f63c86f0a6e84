/// <summary>
/// The game's statics back as a fresh start has them (they outlive scene loads, so also tests).
/// </summary>
public static class GameStatics
{
    public static void Reset()
    {
        NGUI_PanelManager.m_isFirstLogin = true;
        NGUI_Task.m_currentTask = ETask.Mode;
        NGUI_GameState.m_gameState = NGUI_EGameState.None;
        GameConfig.m_gameMode = EGameMode.Normal;
        Mode.m_currentMode = EMode.Normal;
        Way.m_currentWay = EWay.Normal;
        TaskButton.m_currentMiddleIndex = 0;
    }
}
