/*
 * Sound and music on/off switches, stored through the non-encrypted calls with a default of 1 for
 * on.
 */
using UnityEngine;

public static class MusicSound
{
	public static string m_soundKeyStr = "SoundSetting";
	public static string m_musicKeyStr = "MusicSetting";
	
	public static bool GetSoundSetting()
	{
		// Only a stored 1 reads as on; 0 or any other value reads as off.
		return EncryptPref.GetIntNotEncrypt(m_soundKeyStr,1) == 1 ? true : false;
	}
	public static bool GetMusicSetting()
	{
		return EncryptPref.GetIntNotEncrypt(m_musicKeyStr,1) == 1 ? true : false;
	}
	public static void ChangeSound(bool value)
	{
		EncryptPref.SaveIntNotEncrypt(m_soundKeyStr,value ? 1 : 0);
	}
	public static void ChangeMusic(bool value)
	{
		EncryptPref.SaveIntNotEncrypt(m_musicKeyStr,value ? 1 : 0);
	}
}
