/*
 * Turns gameplay progress reports into one-time prestige awards. UpdateData adds a reported
 * distance or dig amount to a running total held by the MoveDistance or WaTuAmount singleton. It
 * then calls CompletePrestige for every tier the new total has reached and reports progress toward
 * every tier to GameCenter. CompletePrestige uses the PrestigeIsShow flag so that each award is
 * shown at most once, adds the award's value to the prestige score and then calls the setter of
 * the counter that triggered it.
 */
using UnityEngine;

public class GamePrestige : MonoSingleton<GamePrestige>
{
    public GamePrestige()
    {

    }

    public void UpdateData(PrestigeData data)
    {
        // Only MoveDistance and WaTuHowMuch do any work; every other category, None included, ends
        // in an empty break.
        switch (data.m_category)
        {
            case PrestigeCategory.CompleteScene:
                break;
            case PrestigeCategory.CompleteSceneAll:
                break;
            case PrestigeCategory.GameTime:
                break;
            case PrestigeCategory.GetStars80:
                break;
            case PrestigeCategory.Gold:
                break;
            case PrestigeCategory.MoveDistance:
            	// The report's m_distance is added to the total on the MoveDistance singleton
            	// before any tier is tested, and m_amount is ignored in this case.
            	MonoSingleton<MoveDistance>.instance.m_distance += data.m_distance;

                // Every tier the total has reached is awarded, so jumping from 90 to 600 awards
                // Move100 and Move500; CompletePrestige awards each only once.
                if (MonoSingleton<MoveDistance>.instance.m_distance >= 100)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move100);
                }

                if (MonoSingleton<MoveDistance>.instance.m_distance >= 500)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move500);
                }

                if (MonoSingleton<MoveDistance>.instance.m_distance >= 1000)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move1000);
                }

                if (MonoSingleton<MoveDistance>.instance.m_distance >= 2000)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move2000);
                }

                if (MonoSingleton<MoveDistance>.instance.m_distance >= 5000)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move5000);
                }

                if (MonoSingleton<MoveDistance>.instance.m_distance >= 50000)
                {
                    CompletePrestige(PrestigeCategory.MoveDistance, EPrestige.Move50000);
                }

                // Progress is submitted for all six tiers on every report, including tiers already
                // reached; a total of 700 is sent against 100, 500, 1000, 2000, 5000 and 50000
                // alike.
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 100, EPrestige.Move100);
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 500, EPrestige.Move500);
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 1000, EPrestige.Move1000);
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 2000, EPrestige.Move2000);
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 5000, EPrestige.Move5000);
                GameCenter.instance.submitAchievement(MonoSingleton<MoveDistance>.instance.m_distance, 50000, EPrestige.Move50000);

                break;
            case PrestigeCategory.None:
                break;
            case PrestigeCategory.WaTuHowMuch:
                // This case follows the distance pattern with m_amount. A total of 4 plus a report
                // of 2 becomes 6, so Dig3 and Dig5 are passed to CompletePrestige, where an
                // already shown Dig3 does nothing.
                MonoSingleton<WaTuAmount>.instance.m_amount += data.m_amount;

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 3)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig3);
                }

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 5)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig5);
                }

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 10)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig10);
                }

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 20)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig20);
                }

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 50)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig50);
                }

                if (MonoSingleton<WaTuAmount>.instance.m_amount >= 500)
                {
                    CompletePrestige(PrestigeCategory.WaTuHowMuch, EPrestige.Dig500);
                }

                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 3, EPrestige.Dig3);
                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 5, EPrestige.Dig5);
                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 10, EPrestige.Dig10);
                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 20, EPrestige.Dig20);
                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 50, EPrestige.Dig50);
                GameCenter.instance.submitAchievement(MonoSingleton<WaTuAmount>.instance.m_amount, 500, EPrestige.Dig500);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Awards a prestige only while its PrestigeIsShow flag, indexed by the EPrestige value cast to
    /// int, is 0. The config pair supplies the text as Key and the score as Value. int.Parse throws
    /// on a non-integer Value before the flag is set to 1, so that award would be attempted again
    /// on the next report.
    /// </summary>
    public void CompletePrestige(PrestigeCategory type, EPrestige prestigeType)
    {
        if (MonoSingleton<PrestigeIsShow>.instance.GetPrestigeIsShow((int)prestigeType) == 0)
        {
            System.Collections.Generic.KeyValuePair<string, string> prestigeItem = MonoSingleton<PrestigeItemConfig>.instance.GetPrestigeItem(prestigeType);
            MonoSingleton<GameUI_Prestige>.instance.ShowPrestige(prestigeItem.Key, prestigeItem.Value);
            int prestigeNum = int.Parse(prestigeItem.Value);
            PrestigeScore.SetPrestigeScore(PrestigeScore.GetPrestigeScore() + prestigeNum);

            MonoSingleton<PrestigeIsShow>.instance.SetPrestigeIsShow((int)prestigeType, 1);

            // Only the setter of the award's own counter is called; categories other than these
            // three call none.
            if (type == PrestigeCategory.MoveDistance)
                MonoSingleton<MoveDistance>.instance.SetMoveDistance();

            if (type == PrestigeCategory.WaTuHowMuch)
                MonoSingleton<WaTuAmount>.instance.SetAmount();

            if (type == PrestigeCategory.GameTime)
                MonoSingleton<SceneTime>.instance.SetSceneTime();
        }
    }
    void Awake()
    {
        base.Awake();
        // DontDestroyOnLoad keeps this singleton alive across scene loads, so later levels reach
        // the same instance.
        DontDestroyOnLoad(this);
    }
    // Use this for initialization
    void Start() 
	{
        base.Start();
    }
	
	// Update is called once per frame
	void Update () 
	{		
	
	}

	void FixedUpdate()
	{
	}
}
