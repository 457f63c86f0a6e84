/*
 * Open state for each mode and way, kept as a 3 × 3 grid with modes as rows and ways as columns,
 * and mirrored to storage under keys like "Mini-Fun".
 */
using UnityEngine;

public class Ways : MonoSingleton<Ways>
{
	public string[,] m_waysKey = 
	{
		{"Normal-Normal","Normal-Fun","Normal-Kid"},
		{"Mini-Normal","Mini-Fun","Mini-Kid"},
		{"Huge-Normal","Huge-Fun","Huge-Kid"}
	};
	public int[,] m_ways = new int[3,3];
	
	/// <summary>
	/// 获取当前是否是开启状态
	/// </summary>
	/// <returns>The ways.</returns>
	/// <param name="mode">Mode.</param>
	/// <param name="way">Way.</param>
	public int GetWays(int mode,int way)
	{
		return m_ways[mode,way];
	}
	public void SetWays(int mode,int way , int state)
	{
		m_ways[mode,way] = state;
		EncryptPref.SaveInt (m_waysKey[mode,way],state);
	}
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		// Opens and saves the first way of every mode before the load loop runs, so after Awake
		// column 0 always reads 1, while the other ways keep their stored value or 0.
		SetWays(0,0,1);
		SetWays(1,0,1);
		SetWays(2,0,1);
		for (int i = 0; i < m_ways.GetLength(0); i++) 
		{
			for (int j = 0; j < m_ways.GetLength(1); j++) 
			{
				m_ways[i,j] = EncryptPref.GetInt(m_waysKey[i,j],0);
			}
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
