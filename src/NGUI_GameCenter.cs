/*
 * Hides its object on wake; a click shows the Game Center leaderboard.
 */
using UnityEngine;

public class NGUI_GameCenter : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);
    }

	void OnClick()
	{
        GameCenter.instance.showLeaderBoard();
	}
}
