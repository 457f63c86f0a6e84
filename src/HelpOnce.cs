/*
 * Persists one help-display flag under "HelpOnce"; Awake loads it with a default of 1, and SetShow
 * rewrites it.
 */
using UnityEngine;

public class HelpOnce : MonoSingleton<HelpOnce>
{
	public int m_isShow = 1;
	public string m_helpOnceKeyStr = "HelpOnce";
	void Start ()
	{
		base.Start ();
	}
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		m_isShow = EncryptPref.GetInt(m_helpOnceKeyStr,1);
	}
	
	void Update ()
	{
		
	}
	public int GetShow()
	{
		return m_isShow;
	}
	public void SetShow(int show)
	{
		m_isShow = show;
		EncryptPref.SaveInt(m_helpOnceKeyStr,m_isShow);
	}
}
