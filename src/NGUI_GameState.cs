/*
 * Shared static UI state that decides when sound may play and when the screen may be dragged.
 */
using UnityEngine;

public static class NGUI_GameState
{
	public static NGUI_EGameState m_gameState = NGUI_EGameState.None;
	public static bool CanPlaySound()
	{
		// Sound is blocked in the listed states, including Loading, which GameScene.LoadLevel
		// sets; None and every other state allow it.
		if(m_gameState == NGUI_EGameState.Cruise 
			|| m_gameState == NGUI_EGameState.Finish 
			|| m_gameState == NGUI_EGameState.Help 
			|| m_gameState == NGUI_EGameState.TaskBoard
			|| m_gameState == NGUI_EGameState.Pause
			|| m_gameState == NGUI_EGameState.Collider
			|| m_gameState == NGUI_EGameState.Fail
			|| m_gameState == NGUI_EGameState.Loading)
		{
			return false;
		}
		return true;
	}

	public static bool CanDragScreen()
	{
		// Dragging is allowed only during InGame.
		if(m_gameState == NGUI_EGameState.InGame)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
