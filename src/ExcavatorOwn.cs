/*
 * Keeps a state value per excavator, one for each key in m_excavatorOwn. Awake loads all three
 * from storage, and SetExcavator saves each change immediately.
 */
using UnityEngine;

public class ExcavatorOwn : MonoSingleton<ExcavatorOwn>
{
	public string[] m_excavatorOwn = 
	{
		"ExcavatorOwnMiddle0",
		"ExcavatorOwnSmall0",
		"ExcavatorOwnBig",
	};
	/// <summary>
	/// The array has six slots, but only the first three have a storage key, so num passed to
	/// SetExcavator must stay below m_excavatorOwn.Length for the save to work.
	/// </summary>
	public int[] m_excavators = new int[6];
	/// <summary>
	/// 获取挖掘机的拥有状态
	/// </summary>
	/// <returns>The excavator.</returns>
	/// <param name="num">Number.</param>
	public int GetExcavator(int num)
	{
		return m_excavators[num];
	}
	public void SetExcavator(int num ,int state)
	{
		m_excavators[num] = state;
		EncryptPref.SaveInt (m_excavatorOwn[num],state);
	}
	
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		for (int i = 0; i < m_excavatorOwn.Length; i++) 
		{
			m_excavators[i] = EncryptPref.GetInt(m_excavatorOwn[i],0);
		}
	}
	void Start ()
	{
		base.Start ();
	}
	
	void Update ()
	{
		
	}
}
