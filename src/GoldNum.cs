/*
 * Keeps the player's gold in memory, loaded in Awake. Each SetGoldNum refreshes any open gold
 * displays, updates the 100000-gold achievement, reports the score to GameCenter and saves the new
 * value.
 */
using UnityEngine;

/// <summary>
/// 金币属性
/// </summary>
public class GoldNum : MonoSingleton<GoldNum>
{
	//当前拥有的金币
	public int m_goldNum;
	public string m_goldNumKeyStr = "GoldNum";

	public int GetGoldNum()
	{
		return m_goldNum;
	}
	
	public void SetGoldNum(int num)
	{
		m_goldNum = num;
		GoldChange ();
        // The test is strictly greater: exactly 100000 still only submits progress, and 100001
        // completes the achievement.
        if (m_goldNum > 100000) {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.Gold, EPrestige.Gold100000);
        } else {
            GameCenter.instance.submitAchievement(m_goldNum, 100000f, EPrestige.Gold100000);
        }
        GameCenter.instance.reportScore(m_goldNum, GameCenterScore.Coin);
		EncryptPref.SaveInt (m_goldNumKeyStr,m_goldNum);
	}
	public void GoldChange()
	{
		// Each panel is refreshed only if its instance currently exists, so panels that aren't
		// open are skipped.
		if(GoldShop.GetInstance())
		{
			MonoSingleton<GoldShop>.instance.InitGoldNum ();
		}
		if(NGUI_Garage.GetInstance())
		{
			MonoSingleton<NGUI_Garage>.instance.InitGold();
		}
		if(NGUI_Task.GetInstance()){
			MonoSingleton<NGUI_Task>.instance.InitGoldNum();
		}
        
	}
	
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
        m_goldNum = EncryptPref.GetInt(m_goldNumKeyStr, 0);
	}
	void Start ()
	{
		base.Start ();
	}
	
	void Update ()
	{
		
	}
}
