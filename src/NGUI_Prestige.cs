/*
 * Runs the prestige board. Start wires the back button, builds one PrestigeItem per config entry
 * for the current language, shows the stored prestige score and then hides the panel. ShowTween
 * and HideTween schedule tweens by method name: the board scales and then rotates in, and rotates
 * and then scales out. The back button hides this panel and the cover and brings in the task
 * panel.
 */
using UnityEngine;
using System.Collections;

public class NGUI_Prestige : UI_PanelSingleton<NGUI_Prestige>
{
	
	public GameObject m_prestigeBoardMgr;
	public GameObject m_prestigeBoardBackground;
	public GameObject m_title;
	public GameObject m_scoreIcon;
	public GameObject m_scoreLabel;
	public GameObject m_scrollBar;
	
	public GameObject m_prefabPrestigeItem;
	
	public ArrayList m_prestigeItems = new ArrayList();

	
	public GameObject m_backBtn;
	
	
	public GameObject m_uiGrid;
	public GameObject m_scrollPrestige;

    void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// EN swaps the title, score icon and back sprites; CN keeps the scene's sprites.
    /// </summary>
    public override void InitEN()
    {
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {

            m_title.GetComponent<UISprite>().spriteName = "Prestige-TitleEN";
            m_title.GetComponent<UISprite>().MakePixelPerfect();

            m_scoreIcon.GetComponent<UISprite>().spriteName = "Prestige-ScoreEN";
        
            // Moves the score icon to x -40 and keeps its y.
            m_scoreIcon.transform.localPosition = new Vector3(-40, m_scoreIcon.transform.localPosition.y, 0);
            m_scoreIcon.GetComponent<UISprite>().MakePixelPerfect();

           
            NGUITools.SetUIImageButtonSprite(m_backBtn, "Task-BackEN");


        }
    }

	// Use this for initialization
	void Start ()
	{
        base.Start();

		UIEventListener.Get (m_backBtn).onClick += BackBtnClick;

        // Shown while the items are built, then hidden at the end of Start.
        Show();
		
		m_uiGrid.GetComponent<UIGrid> ().enabled = true;
		
		SetBackBtnPos ();
		SetDriverLevelPos ();
		SetPrestigeItems ();
		SetDriverLevel (PrestigeScore.GetPrestigeScore ());
		SetPrestigeScore ();
		
		Hide ();
	}
	
	public void SetPrestigeScore()
	{
		int num = PrestigeScore.GetPrestigeScore ();
		
		m_scoreLabel.GetComponent<UILabel>().text = num.ToString ();
	}
	
	
	public void SetDriverLevel(int tmpScore)
	{
	}
	
	
	public void SetPrestigeItems()
	{
		int itemNum;
		// Any language other than CN or EN falls back to the CN config count.
		if (GameConfig.m_gameLanguage == GameLanguage.CN)
		{
			itemNum = MonoSingleton<PrestigeItemConfig>.instance.m_prestigeItemConfigCN.Count;
		}
		else if (GameConfig.m_gameLanguage == GameLanguage.EN)
		{
			itemNum = MonoSingleton<PrestigeItemConfig>.instance.m_prestigeItemConfigEN.Count;
		}
		else
		{
			itemNum = MonoSingleton<PrestigeItemConfig>.instance.m_prestigeItemConfigCN.Count;
		}
		
		GameObject tmpItemObject;
		for (int i =0; i < itemNum; i++)
		{

			// Each item gets its own parent under the grid, named by index, such as 0-item.
			tmpItemObject = new GameObject();
			tmpItemObject.transform.parent = m_uiGrid.transform;
			tmpItemObject.name = i.ToString () + "-item";
			// Setting transform.parent keeps the world scale, so the local scale is reset to one
			// after parenting.
			tmpItemObject.transform.localScale = Vector3.one;

            // Uses the grid's layer so the item is drawn with the grid.
            tmpItemObject.layer = m_uiGrid.layer;
			
			m_prestigeItems.Add (PrestigeItem.create (tmpItemObject.transform, m_prefabPrestigeItem, i));
			
		}

        // Sorting runs after all items exist; then the scroll view is nudged 10 units on y.
        MonoSingleton<PrestigeItemConfig>.instance.SortAll();
        m_scrollPrestige.GetComponent<UIScrollView>().MoveRelative(new Vector3(0, 10, 0));
	}
	
	
	public void BackBtnClick(GameObject obj)
	{
		MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
		
		MonoSingleton<NGUI_CoverPanel>.instance.Hide();
		MonoSingleton<NGUI_Task>.instance.Show();
		MonoSingleton<NGUI_Task>.instance.ShowTween();
		
        MonoSingleton<NGUI_Prestige>.instance.Hide();
	}


	public void SetBackBtnPos()
	{
		// Left edge plus half the width plus 30, using the cover panel's background width: 1000
		// and a 100-wide sprite give -500 + 50 + 30 = -420, at y -333.
		m_backBtn.transform.localPosition = new Vector3(
				-MonoSingleton<NGUI_CoverPanel>.instance.m_backgroundWidth / 2
				+ m_backBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f
				+ 10
				+20,
				-333,
				0);
		
	}
	
	public void SetDriverLevelPos()
	{
		
	}
	
	public void PlayBackBtnTween()
	{
		// tween
		m_backBtn.GetComponent<UIPlayTween>().Play(true);
	}
	
	public void PlayBackBtnTweenBack()
	{
		// tween
		m_backBtn.GetComponent<UIPlayTween>().Play(false);
	}
	
	public override void ShowTween()
	{
		// Only ShowTween sets the game state; HideTween leaves it for the next panel.
		NGUI_GameState.m_gameState = NGUI_EGameState.Prestige;
		
		Invoke ("PlayBackBtnTween", 0.0f);
		
		Invoke ("PlayDriverLevelTween", 0.0f);
		
		Invoke ("PlayPrestigeBoardTween", 0.0f);
	}
	
	public override void HideTween()
	{
		Invoke ("PlayBackBtnTweenBack", 0.0f);
		
		Invoke ("PlayDriverLevelTweenBack", 0.0f);
		
		Invoke ("PlayPrestigeBoardTweenBack", 0.0f);
	}
	
	
	public void PlayDriverLevelTween()
	{
	}
	
	public void PlayDriverLevelTweenBack()
	{
	}
	
	public void PlayPrestigeBoardTween()
	{
		// Scale runs from 0 to 0.3 s, then rotation from 0.3 to 0.5 s.
		m_prestigeBoardMgr.GetComponent<TweenScale>().duration = 0.3f;
		m_prestigeBoardMgr.GetComponent<TweenScale>().delay = 0f;
		
		m_prestigeBoardMgr.GetComponent<TweenRotation>().duration = 0.2f;
		m_prestigeBoardMgr.GetComponent<TweenRotation>().delay = 0.3f;
		m_prestigeBoardMgr.GetComponent<UIPlayTween>().Play(true);
	}

	
	public void PlayPrestigeBoardTweenBack()
	{
		// Reverse order: rotation runs from 0 to 0.2 s, then scale from 0.2 to 0.5 s.
		m_prestigeBoardMgr.GetComponent<TweenScale>().duration = 0.3f;
		m_prestigeBoardMgr.GetComponent<TweenScale>().delay = 0.2f;
		
		m_prestigeBoardMgr.GetComponent<TweenRotation>().duration = 0.2f;
		m_prestigeBoardMgr.GetComponent<TweenRotation>().delay = 0f;
		m_prestigeBoardMgr.GetComponent<UIPlayTween>().Play(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
