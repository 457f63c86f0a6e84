/*
 * Holds the best star count for each level in the three modes (middle, mini, huge) and persists
 * each under keys like "MiddleScene3". Awake builds the key strings first and then loads the
 * stored counts. The setters only ever raise a level's count, and the getters sum per mode or over
 * all modes for the 80-star check.
 */
using UnityEngine;

/// <summary>
/// 获得的星星
/// </summary>
public class GameStars : MonoSingleton<GameStars>
{
	/// <summary>
	/// Sized from GameConfig when the object is created.
	/// </summary>
	public int[] m_middleSceneStars = new int[GameConfig.m_middleSceneNum];
	public int[] m_miniSceneStars = new int[GameConfig.m_miniSceneNum];
	public int[] m_hugeSceneStars = new int[GameConfig.m_hugeSceneNum];

	public string[] m_middleSceneKeyStr = new string[GameConfig.m_middleSceneNum];
	public string[] m_miniSceneKeyStr = new string[GameConfig.m_miniSceneNum];
	public string[] m_hugeSceneKeyStr = new string[GameConfig.m_hugeSceneNum];
	public bool IsGet80Stars ()
	{
		// True from a total of 80 on, so a result that jumps past 80 still counts.
		return GetAllStars() >= 80;
	}

	public int GetNormalStars()
	{
		int num = 0;
		// Loops to the GameConfig count rather than the array length; the two match because the
		// arrays were sized from the same counts.
		for (int i = 0; i < GameConfig.m_middleSceneNum; i++) {
			num +=m_middleSceneStars[i];
		}
		return num;
	}
	public int GetMiniStars()
	{
		int num = 0;
		for (int i = 0; i < GameConfig.m_miniSceneNum; i++) {
			num +=m_miniSceneStars[i];
		}
		return num;
	}
	public int GetHugeStars()
	{
		int num = 0;
		for (int i = 0; i < GameConfig.m_hugeSceneNum; i++) {
			num +=m_hugeSceneStars[i];
		}
		return num;
	}
	
	/// <summary>
	/// With 16 levels per mode all at SetDebugStars' value of 5, this totals 3 × 16 × 5 = 240.
	/// </summary>
	public int GetAllStars()
	{
		int num = 0;
		num += GetNormalStars();
		num+=GetMiniStars();
		num+=GetHugeStars();
		return num;
	}

	public int GetNormalSceneStars(int index)
	{
		return m_middleSceneStars[index];
	}
	public int GetMiniSceneStars(int index)
	{
		return m_miniSceneStars[index];
	}
	public int GetHugeSceneStars(int index)
	{
		return m_hugeSceneStars[index];
	}
	/// <summary>
	/// Writes 5 stars to every level of every mode, in memory and storage, without the raise-only
	/// check the setters apply.
	/// </summary>
	public void SetDebugStars()
	{
		for(int i = 0;i<m_middleSceneStars.Length;i++)
		{
			m_middleSceneStars[i] = 5;
			EncryptPref.SaveInt(m_middleSceneKeyStr[i],5);
		}
		for(int i = 0;i<m_miniSceneStars.Length;i++)
		{
			m_miniSceneStars[i] = 5;
			EncryptPref.SaveInt(m_miniSceneKeyStr[i],5);
		}
		for(int i = 0;i<m_hugeSceneStars.Length;i++)
		{
			m_hugeSceneStars[i] = 5;
			EncryptPref.SaveInt(m_hugeSceneKeyStr[i],5);
		}
	}
	/// <summary>
	/// Keeps the best result: with 3 stored, num 2 leaves 3 and saves nothing, while num 4 updates
	/// memory and storage. The all-mode total is reported to GameCenter even when nothing changed;
	/// the mini and huge setters report nothing.
	/// </summary>
	public void SetMiddleSceneStars(int index,int num)
	{
		if(m_middleSceneStars [index] < num)
		{
			m_middleSceneStars [index] = num;
			EncryptPref.SaveInt(m_middleSceneKeyStr[index],num);
		}
        GameCenter.instance.reportScore(GetAllStars(), GameCenterScore.Star);
	}
	public void SetMiniSceneStars(int index,int num)
	{
		if(m_miniSceneStars [index] < num)
		{
			m_miniSceneStars [index] = num;
			EncryptPref.SaveInt(m_miniSceneKeyStr[index],num);
		}
	}
	public void SetHugeSceneStars(int index,int num)
	{
		if(m_hugeSceneStars [index] < num)
		{
			m_hugeSceneStars [index] = num;
			EncryptPref.SaveInt(m_hugeSceneKeyStr[index],num);
		}
	}
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		// InitConfig must come first, because InitStars reads its keys from m_middleSceneKeyStr
		// and the other two key arrays.
		InitConfig ();
		InitStars ();
	}
	public void InitStars()
	{
		for(int i = 0;i<m_middleSceneStars.Length;i++)
		{
			m_middleSceneStars[i] = EncryptPref.GetInt(m_middleSceneKeyStr[i],0);
		}
		for(int i = 0;i<m_miniSceneStars.Length;i++)
		{
			m_miniSceneStars[i] = EncryptPref.GetInt(m_miniSceneKeyStr[i],0);
		}
		for(int i = 0;i<m_hugeSceneStars.Length;i++)
		{
			m_hugeSceneStars[i] = EncryptPref.GetInt(m_hugeSceneKeyStr[i],0);
		}
	}
	//配置星星的Key字符串
	public void InitConfig()
	{
		for(int i = 0;i< GameConfig.m_middleSceneNum;i++)
		{
			m_middleSceneKeyStr[i] = "MiddleScene"+i.ToString();
		}
		for(int i = 0;i< GameConfig.m_miniSceneNum;i++)
		{
			m_miniSceneKeyStr[i] = "MiniScene"+i.ToString();
		}
		for(int i = 0;i< GameConfig.m_hugeSceneNum;i++)
		{
			m_hugeSceneKeyStr[i] = "HugeScene"+i.ToString();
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
