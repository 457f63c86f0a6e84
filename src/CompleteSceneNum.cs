/*
 * Stores a completion flag per level under "CompleteScene" plus the level index. Each time a level
 * is marked, it reports to GameCenter how many of levels 0 to 15 are complete. A separate counter
 * under m_key is read and written only through GetCompleteSceneNum and SetCompleteSceneNum, and
 * marking a level leaves that counter unchanged.
 */
using UnityEngine;

public static class CompleteSceneNum
{
    public static string m_key = "CompleteSceneNum";
	
	public static int m_num;
	public const string m_sceneKey = "CompleteScene";
	public static void SetCompleteScene(int index)
	{
		EncryptPref.SaveInt (m_sceneKey+index,1);
		// The count is rebuilt from storage instead of adding one, so marking the same level twice
		// reports the same number.
		int count = 0;
		//当前数量加1
		for (int i = 0; i < 16; ++i) {
            if (CompleteSceneNum.GetCompleteScene(i) == 1) {
                ++count;
            }
		}

        GameCenter.instance.reportScore(count, GameCenterScore.Level);
    }
	
    public static int GetCompleteScene(int index)
    {
        return EncryptPref.GetInt(m_sceneKey + index, 0);
    }
	/// <summary>
	/// 是否收集齐了所有关卡
	/// </summary>
	/// <returns><c>true</c>, 所有关卡均已完成, <c>false</c>, 仍有未完成的关卡.</returns>
	public static bool IsCompleteAllScenes ()
	{
		for (int i = 0; i < 16; ++i)
		{
			if(GetCompleteScene(i) == 0)
			{
				return false;
			}
		}
		return true;
	}

	//收集到的关卡数量
	public static int GetCompleteSceneNum()
	{
		return EncryptPref.GetInt(m_key,0);
	}
	//更改当前的数量
	public static void SetCompleteSceneNum(int num)
	{
		EncryptPref.SaveInt (m_key,num);
	}
}
