/*
 * Supplies the description and score text for each achievement in Chinese and English, and orders
 * the achievement grid on screen. Each table is a Hashtable from EPrestige to a boxed KeyValuePair
 * of description and score text, built the first time its property is read. GetPrestigeItem picks
 * the table by GameConfig.m_gameLanguage. MyOwnSort ranks grid rows first by their PrestigeIsShow
 * value and then by score, and SortAll installs it on the grid and lays the rows out again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PrestigeItemConfig : MonoSingleton<PrestigeItemConfig>
{
	/// <summary>
	/// These stay null until the matching property is first read; after that the same table is
	/// returned on every access.
	/// </summary>
	private Hashtable prestigeItemConfigCN;
	private Hashtable prestigeItemConfigEN;

	/// <summary>
	/// The English texts, with the same scores as the Chinese table.
	/// </summary>
	public Hashtable m_prestigeItemConfigEN
	{
		get
		{
			// Built only once, since Hashtable.Add throws on a repeated key; each of the 26
			// achievements is added a single time.
			if(prestigeItemConfigEN == null)
			{
				prestigeItemConfigEN = new Hashtable();
				// Each value is the description followed by the score text; int.Parse accepts a
				// leading plus sign, so score text such as "+20" parses to 20.
				prestigeItemConfigEN.Add(EPrestige.Complete10,new KeyValuePair<string,string>("Complete 10 levels.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Complete100,new KeyValuePair<string,string>("Complete 100 levels.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Complete20,new KeyValuePair<string,string>("Complete 20 levels.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Complete5,new KeyValuePair<string,string>("Complete 5 levels.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Complete50,new KeyValuePair<string,string>("Complete 50 levels.","+30"));
				prestigeItemConfigEN.Add(EPrestige.CompleteAll,new KeyValuePair<string,string>("Complete all levels.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Dig10,new KeyValuePair<string,string>("Dig 10 cubic metres of soil.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Dig20,new KeyValuePair<string,string>("Dig 20 cubic metres of soil.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Dig3,new KeyValuePair<string,string>("Dig 3 cubic metres of soil.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Dig5,new KeyValuePair<string,string>("Dig 5 cubic metres of soil.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Dig50,new KeyValuePair<string,string>("Dig 50 cubic metres of soil.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Dig500,new KeyValuePair<string,string>("Dig 500 cubic metres of soil.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Gold100000,new KeyValuePair<string,string>("Get 100000 gold.","+100"));
				prestigeItemConfigEN.Add(EPrestige.Move100,new KeyValuePair<string,string>("Travel 100M.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Move1000,new KeyValuePair<string,string>("Travel 1000M.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Move2000,new KeyValuePair<string,string>("Travel 2000M.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Move500,new KeyValuePair<string,string>("Travel 500M.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Move5000,new KeyValuePair<string,string>("Travel 5000M.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Move50000,new KeyValuePair<string,string>("Travel 50000M.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Stars80,new KeyValuePair<string,string>("Get 80 stars.","+50"));
				prestigeItemConfigEN.Add(EPrestige.Time10m,new KeyValuePair<string,string>("Play for 10 minutes.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Time1h,new KeyValuePair<string,string>("Play for 1 hour.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Time2h,new KeyValuePair<string,string>("Play for 2 hours.","+30"));
				prestigeItemConfigEN.Add(EPrestige.Time30m,new KeyValuePair<string,string>("Play for 30 minutes.","+20"));
				prestigeItemConfigEN.Add(EPrestige.Time50h,new KeyValuePair<string,string>("Play for 50 hours.","+100"));
				prestigeItemConfigEN.Add(EPrestige.Time5h,new KeyValuePair<string,string>("Play for 5 hours.","+50"));
			}
			return prestigeItemConfigEN;
		}
	}

	public Hashtable m_prestigeItemConfigCN
	{
		get
		{
			if(prestigeItemConfigCN == null)
			{
				// The entries match the English table key for key, so switching language doesn't
				// change which achievements are found.
				prestigeItemConfigCN = new Hashtable();
				prestigeItemConfigCN.Add(EPrestige.Complete10,new KeyValuePair<string,string>("完成10次关卡。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Complete100,new KeyValuePair<string,string>("完成100次关卡。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Complete20,new KeyValuePair<string,string>("完成20次关卡。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Complete5,new KeyValuePair<string,string>("完成5次关卡。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Complete50,new KeyValuePair<string,string>("完成50次关卡。","+30"));
				prestigeItemConfigCN.Add(EPrestige.CompleteAll,new KeyValuePair<string,string>("完成所有关卡。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Dig10,new KeyValuePair<string,string>("挖掘10方泥土。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Dig20,new KeyValuePair<string,string>("挖掘20方泥土。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Dig3,new KeyValuePair<string,string>("挖掘3方泥土。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Dig5,new KeyValuePair<string,string>("挖掘5方泥土。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Dig50,new KeyValuePair<string,string>("挖掘50方泥土。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Dig500,new KeyValuePair<string,string>("挖掘500方泥土。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Gold100000,new KeyValuePair<string,string>("获得100000金币。","+100"));
				prestigeItemConfigCN.Add(EPrestige.Move100,new KeyValuePair<string,string>("移动距离达到100M。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Move1000,new KeyValuePair<string,string>("移动距离达到1000M。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Move2000,new KeyValuePair<string,string>("移动距离达到2000M。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Move500,new KeyValuePair<string,string>("移动距离达到500M。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Move5000,new KeyValuePair<string,string>("移动距离达到5000M。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Move50000,new KeyValuePair<string,string>("移动距离达到50000M。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Stars80,new KeyValuePair<string,string>("获得80颗星。","+50"));
				prestigeItemConfigCN.Add(EPrestige.Time10m,new KeyValuePair<string,string>("游戏时间达到10分钟。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Time1h,new KeyValuePair<string,string>("游戏时间达到1小时。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Time2h,new KeyValuePair<string,string>("游戏时间达到2小时。","+30"));
				prestigeItemConfigCN.Add(EPrestige.Time30m,new KeyValuePair<string,string>("游戏时间达到30分钟。","+20"));
				prestigeItemConfigCN.Add(EPrestige.Time50h,new KeyValuePair<string,string>("游戏时间达到50小时。","+100"));
				prestigeItemConfigCN.Add(EPrestige.Time5h,new KeyValuePair<string,string>("游戏时间达到5小时。","+50"));
			}
			return prestigeItemConfigCN;
		}
	}


	public KeyValuePair<string,string> GetPrestigeItem(EPrestige type)
	{
		// Each language reads its own table; a missing key returns a pair of nulls.
		if(GameConfig.m_gameLanguage == GameLanguage.CN && m_prestigeItemConfigCN.ContainsKey(type))
			return (KeyValuePair<string,string>)m_prestigeItemConfigCN[type];
		// Values come back as object and are unboxed to the pair type; the ContainsKey check
		// avoids unboxing a null, which would throw.
		if(GameConfig.m_gameLanguage == GameLanguage.EN && m_prestigeItemConfigEN.ContainsKey(type))
			return (KeyValuePair<string,string>)m_prestigeItemConfigEN[type];
		// This is also the result for any language other than CN and EN.
		return new KeyValuePair<string,string>(null,null);
	}

	void Start()
	{
		base.Start ();
	}

	/// <summary>
	/// Grid comparer where a negative result puts x first. Rows with the higher PrestigeIsShow
	/// value come first, and ties are broken by ascending score: with both values 1 and scores 20
	/// and 50, it returns 20 − 50 = −30 and the 20-point row leads.
	/// </summary>
	public static int MyOwnSort(Transform x,Transform y)
	{
		// Each row needs a PrestigeItem in its children whose m_score label holds an integer;
		// otherwise the member access or int.Parse throws.
		PrestigeItem xItem = x.GetComponentInChildren<PrestigeItem> ();
		PrestigeItem yItem = y.GetComponentInChildren<PrestigeItem> ();
		// Scores are read back from the labels on screen, not from the tables above.
		int xScore = int.Parse(xItem.m_score.GetComponent<UILabel>().text);
		int yScore = int.Parse(yItem.m_score.GetComponent<UILabel>().text);
		// If x has been shown (1) and y hasn't (0), this returns −1 and puts x ahead whatever the
		// scores.
		if(MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow(xItem.m_index) > MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow(yItem.m_index))
		{
			return -1;
		}
		if(MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow(xItem.m_index) < MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow(yItem.m_index))
		{
			return 1;
		}
		return xScore-yScore;
	}

	public void SortAll()
	{
		// The comparer is set and the grid enabled before Reposition, so the new layout uses this
		// order.
		MonoSingleton<NGUI_Prestige>.instance.m_uiGrid.GetComponent<UIGrid>().onCustomSort = MyOwnSort;
		MonoSingleton<NGUI_Prestige>.instance.m_uiGrid.GetComponent<UIGrid>().enabled = true;
		MonoSingleton<NGUI_Prestige>.instance.m_uiGrid.GetComponent<UIGrid>().Reposition();
	}
	void Awake()
	{
		base.Awake ();
	}
	void OnGUI ()
	{

	}


}
