/*
 * Reads and writes the prestige score directly from storage under its key, with a default of 0;
 * the static m_prestigeScore field plays no part in either call.
 */
using UnityEngine;

public static class PrestigeScore 
{
	public static int m_prestigeScore = -1;
	public static string m_prestigeScoreKeyStr = "GamemPrestigeScore";
	
	public static int GetPrestigeScore()
	{
		return EncryptPref.GetInt(m_prestigeScoreKeyStr,0);
	}
	public static void SetPrestigeScore(int num)
	{
		EncryptPref.SaveInt(m_prestigeScoreKeyStr,num);
	}
}
