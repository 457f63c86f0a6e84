// Stand-in for the iOS Game Center bridge (leaderboards, achievements): scores and achievement progress are logged, nothing is sent.
using UnityEngine;

public class GameCenter : MonoSingleton<GameCenter>
{
    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }

    public void reportScore(int score, GameCenterScore board)
    {
        Debug.Log("GameCenter score " + board + " " + score);
    }

    // The achievement is complete.
    public void submitAchievement(EPrestige prestige)
    {
        Debug.Log("GameCenter achievement " + prestige + " 100%");
    }

    // Progress current of target, reported as min(current / target, 1) x 100 percent.
    public void submitAchievement(float current, float target, EPrestige prestige)
    {
        float percent = (target > 0f) ? Mathf.Min(current / target, 1f) * 100f : 100f;
        Debug.Log("GameCenter achievement " + prestige + " " + percent + "%");
    }

    public void showLeaderBoard()
    {
        Debug.Log("GameCenter leaderboard: no Game Center here");
    }
}
