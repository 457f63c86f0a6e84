/*
 * Starts a level: it checks the index against the current mode's level count, marks the UI as
 * Loading, records the index in GameConfig and opens the loading scene with the target scene name
 * in LoadingScene.curScene.
 */
using UnityEngine;

public static class GameScene
{
	public static  string m_mainScene  = "MainScene";
	public static string m_loadScene = "LoadingScene";
	public static string m_gameScene = "level";
    public static void LoadLevel(int index) {
        Debug.Log(" currentIndex " + index);
        // Rejects indexes from the count on: levels are 0 to count - 1.
        if (Mode.m_currentMode == EMode.Normal && index >= GameConfig.m_middleSceneNum)
        {
            return;
        }
        if (Mode.m_currentMode == EMode.Mini && index >= GameConfig.m_miniSceneNum)
        {
			return;
		}
		if(Mode.m_currentMode == EMode.Huge && index >= GameConfig.m_hugeSceneNum)
		{
			return;
		}
		NGUI_GameState.m_gameState = NGUI_EGameState.Loading;
		GameConfig.m_currentIndex = index;
		// Pads the scene number to two digits: index 0 becomes "level01", 8 becomes "level09", and
		// 9 becomes "level10".
		if(index < 9)
		{
			LoadingScene.curScene =  m_gameScene+"0"+(index+1).ToString();
		}
		else
		{
			LoadingScene.curScene =  m_gameScene+(index+1).ToString();
		}
		Application.LoadLevel(m_loadScene);
	}
	/// <summary>
	/// This overload skips the bounds check, the state change and the index update, and only hands
	/// the scene name on.
	/// </summary>
	public static void LoadLevel(string scene)
	{
		LoadingScene.curScene = scene;		
		Application.LoadLevel(m_loadScene);
	}
}
