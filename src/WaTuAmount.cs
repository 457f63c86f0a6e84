/*
 * Keeps the amount dug, loaded in Awake. Callers change m_amount directly, and SetAmount only
 * writes the current value to storage.
 */
using UnityEngine;

public class WaTuAmount : MonoSingleton<WaTuAmount> {
	public float m_amount;
	public string m_amountKeyStr = "WaTuAmount";
	
	// Use this for initialization
	void Start () {
		base.Start ();
	}
	
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		m_amount = EncryptPref.GetFloat(m_amountKeyStr,0f);
	}

	public float GetAmount ()
	{
		return m_amount;
	}

	public void SetAmount ()
	{
		EncryptPref.SaveFloat(m_amountKeyStr,m_amount);
	}
}
