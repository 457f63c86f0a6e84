/*
 * Shows the player's stored gold total in a panel and adds purchased gold to it in payComplete.
 * The back button hides the panel and restores whichever screen the current game state names. In
 * the task screen, m_isFromGold chooses between reopening the level prompt and re-enabling the
 * task buttons.
 */
using UnityEngine;

public class GoldShop : UI_PanelSingleton<GoldShop> {
	public GameObject m_backBtn;
	public GameObject m_title;
	public GameObject m_goldNum;
	public int m_boughtGold;
	public bool m_isFromGold;
	
	public void InitAndShow() {
		InitGoldNum();
		Show();
	}
	
	#region implemented abstract members of UI_Panel
	
	public override void InitEN () {
	}

	public override void HideTween ()
	{

	}

	public override void ShowTween ()
	{

	}
	
	#endregion
	
	void Awake () {
		base.Awake();
	}
	
	// Use this for initialization
	void Start () {
		base.Start();
		SetBackBtnPos();
		UIEventListener.Get(m_backBtn).onClick += BackBtnClick;
		InitGoldNum();
	}
	
	public void InitGoldNum() {
		m_goldNum.GetComponent<UILabel>().text = GoldNum.instance.GetGoldNum().ToString();
	}
	
	/// <summary>
	/// m_boughtGold must be set before this runs, and each call adds it to the stored total again.
	/// </summary>
	public void payComplete() {
		GoldNum.instance.SetGoldNum(GoldNum.instance.GetGoldNum() + m_boughtGold);
		m_goldNum.GetComponent<UILabel>().text = GoldNum.instance.GetGoldNum().ToString();
	}
	
	public void SetBackBtnPos() {
		// Keeps the button's left edge 10 units inside the panel's left edge. With a width of 960
		// and a sprite width of 80, x = -480 + 40 + 10 = -430.
		m_backBtn.transform.localPosition = new Vector3(-m_backgroundWidth / 2f + m_backBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f + 10f, -310f, 0f);
	}
	
	public void BackBtnClick (GameObject obj) {
		NGUI_Sound.instance.PlaySound(SoundEnum.Button);
		Hide();
		if (NGUI_GameState.m_gameState == NGUI_EGameState.Garage) {
			NGUI_Garage.instance.Show();
			NGUI_Garage.instance.EnableCamera();
			NGUITools.EnableButtons(NGUI_Garage.instance.m_mgr, true);
		}
		if (NGUI_GameState.m_gameState == NGUI_EGameState.Collider) {
			GameUI_Collider.instance.ShowTween();
		}
		if (NGUI_GameState.m_gameState == NGUI_EGameState.Task) {
			// TaskButton.SceneClick sets this false when it opens the locked-level prompt, so
			// closing the shop then returns to that prompt.
			if (!m_isFromGold) {
				NGUI_Task.instance.m_levelPromptMgr.SetActive(true);
			} else {
				NGUITools.EnableButtons(NGUI_Task.instance.m_mgr, true);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
