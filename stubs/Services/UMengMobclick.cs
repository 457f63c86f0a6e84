// Stand-in for the UMeng analytics SDK (game analytics): each event is logged, nothing is sent.
using UnityEngine;

public class UMengMobclick : MonoSingleton<UMengMobclick>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    public void init()
    {
        Debug.Log("UMeng init");
    }

    public void GameAnalytics_Pay(float cash, int source, int coin)
    {
        Debug.Log("UMeng pay cash " + cash + " source " + source + " coin " + coin);
    }

    public void GameAnalytics_Buy(string item, int amount, int price)
    {
        Debug.Log("UMeng buy " + item + " x" + amount + " price " + price);
    }

    public void GameAnalytics_Use(string item, int amount, int price)
    {
        Debug.Log("UMeng use " + item + " x" + amount + " price " + price);
    }

    public void GameAnalytics_Bonus(int coin, int source)
    {
        Debug.Log("UMeng bonus coin " + coin + " source " + source);
    }

    public void GameAnalytics_StartLevel(int level)
    {
        Debug.Log("UMeng start level " + level);
    }

    public void GameAnalytics_FinishLevel(int level)
    {
        Debug.Log("UMeng finish level " + level);
    }

    public void GameAnalytics_FailLevel(int level)
    {
        Debug.Log("UMeng fail level " + level);
    }
}
