/*
 * Open flags for the 16 middle-mode levels, each saved under "Level" plus the index.
 */
using UnityEngine;
public class LevelOpen: MonoSingleton<LevelOpen>
{
	public string m_levelOpenKeyStr = "Level";
	public int[] m_isOpen = new int[GameConfig.m_middleSceneNum];
	void Start ()
	{
		base.Start ();
		// The flags load in Start, not Awake, so Get called before the first frame returns 0 for
		// every level.
		for (int i = 0; i < m_isOpen.Length; i++) 
		{
			m_isOpen[i] = EncryptPref.GetInt(m_levelOpenKeyStr+i.ToString(),0);
		}
	}
	public int Get(int level)
	{
		return m_isOpen[level];
	}
	public void Set(int level,int isopen)
	{
		m_isOpen [level] = isopen;
		EncryptPref.SaveInt (m_levelOpenKeyStr+level.ToString(),isopen);
	}
	
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
	}
	
	void Update ()
	{
		
	}

}
