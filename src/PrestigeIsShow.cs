using UnityEngine;

public class PrestigeIsShow : MonoSingleton<PrestigeIsShow>
{
	/// <summary>
	/// 奖品的数量.
	/// </summary>
	private const int m_length = 30;
	
	/// <summary>
	/// 关键字.
	/// </summary>
	private string m_prestigeShowKey = "PrestigeIsShow";
	
	public int[] m_cache;

	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		m_cache = new int[m_length];
		for (int i = 0; i < m_length; i++) {
			m_cache[i] = EncryptPref.GetInt(m_prestigeShowKey+i.ToString(),0);
		}
	}

	void Start ()
	{
		base.Start ();
	}

	/// <summary>
	/// Gets the prestige is show.
	/// </summary>
	/// <returns>是否显示过. 0为没显示过. 1为已显示.</returns>
	/// <param name="num">Number.</param>
	public int GetPrestigeIsShow(int num)
	{
		return m_cache [num];
	}


	public void SetPrestigeIsShow(int num ,int show)
	{
		// The index is also cast to EPrestige, so the two must share numbering.
		m_cache[num] = show;
        EncryptPref.SaveInt(m_prestigeShowKey + num.ToString(), show);
        GameCenter.instance.submitAchievement((EPrestige)num);
	}
}
