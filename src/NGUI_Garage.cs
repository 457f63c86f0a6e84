/*
 * Runs the garage screen. Start builds one Excavator entry per configured excavator in a scrolling
 * grid, wires the back and gold-buy buttons, sets the gold display and positions, and then hides
 * the panel. m_currentExcavator is the shared selection: SetDesc updates it along with its
 * description sprite, ShowBoarder highlights the matching entry, and the cover panel uses it to
 * pick the visible model. Ownership is stored in ExcavatorOwn as 0 or 1; ShowBuy starts a payment
 * and payComplete records the selection as owned.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGUI_Garage : UI_PanelSingleton<NGUI_Garage>
{
	public GameObject m_dikuang;
	public GameObject m_dibuGold;
	public GameObject m_dibuGoldBackground;
	public GameObject m_dibuGoldBuy;
	public GameObject m_dibuGoldNum;

	public GameObject m_uiGrid;
	public GameObject m_scrollView;
	
	public GameObject m_backBtn;
	
	public GameObject m_prefabExcavator;
    public float m_indexWidth;
    /// <summary>
    /// Selected excavator: 0 middle, 1 small, 2 big, going by SetDesc's sprites. It indexes
    /// m_arrExcavator here and in NGUI_CoverPanel.
    /// </summary>
    public int m_currentExcavator=0;
    public GameObject m_desc;

    public GameObject m_2dCamera;
    public GameObject m_3dCamera;

    /// <summary>
    /// Excavator entries added in index order by InitExcavator, so position i holds excavator i.
    /// </summary>
    public ArrayList m_arrExcavator = new ArrayList();


    public override void InitEN()
    {
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            NGUITools.SetUIImageButtonSprite(m_backBtn, "Task-BackEN");
          

        }
    }

    public void EnableCamera()
    {
       
        m_2dCamera.SetActive(true);
        m_3dCamera.SetActive(true);
    }

    public void DisableCamera()
    {
        m_2dCamera.SetActive(false);
        m_3dCamera.SetActive(false);
    }

    public void ShowExcavatorTween()
    {
        // Scrolls 180 units per index, so selection 2 moves to y = 360.
        float num = m_currentExcavator * 180;
        UIScrollView uiScrollView = m_scrollView.GetComponent<UIScrollView>();
        uiScrollView.MoveToPoint(new Vector3(0, num, 0));
    }


    
    public override void HideTween()
    {
        // tween
        NGUITools.EnableButtons(m_background, false);
        Invoke("PlayBackgroundTweenBack", 0.0f);


    }

    public override void ShowTween()
    {
        // Refreshes the description and the border for the current selection before the tween, so
        // the panel opens showing it.
        NGUI_GameState.m_gameState = NGUI_EGameState.Garage;
        NGUITools.EnableButtons(m_background, true);

        SetDesc(m_currentExcavator);

        ShowBoarder();

        MonoSingleton<EasyTouchMyInput>.instance.ReSetCamera();

        Invoke("PlayBackgroundTween", 0.0f);

    }

    public void PlayBackgroundTween()
    {
        // tween
        m_background.GetComponent<UIPlayTween>().Play(true);
    }

    public void PlayBackgroundTweenBack()
    {
        // tween
        m_background.GetComponent<UIPlayTween>().Play(false);
    }

    void Awake()
    {
        base.Awake();
        // Records excavator 0 as owned (1) on every wake, so it never goes through the purchase
        // path.
        MonoSingleton<ExcavatorOwn>.instance.SetExcavator(0, 1);

	}


	// Use this for initialization
	void Start ()
	{
        base.Start();
		
		// Shown during setup so its children are active while they are built, then hidden again at
		// the end of Start.
		Show ();

        


		// Assigned with =, which replaces any handler already set on these buttons.
		UIEventListener.Get (m_backBtn).onClick = BackBtnClick;	
		UIEventListener.Get (m_dibuGoldBuy).onClick = DibuGoldBtnClick;
		InitGold ();
		SetDesc (0);

        SetBackBtnPos();
        SetDibuGoldPos();
		
		InitExcavator ();
		
		m_uiGrid.GetComponent<UIGrid> ().enabled = true;
		
		m_uiGrid.transform.localPosition =
				new Vector3 (m_uiGrid.transform.localPosition.x,
				             m_uiGrid.GetComponent<UIGrid> ().cellHeight, 
				             0);
        // Must follow InitExcavator; before that the list is empty and no border is set.
        ShowBoarder();
        Hide();
	}

    public void ShowBoarder()
    {
        for (int i = 0; i < m_arrExcavator.Count; i++)
        {
            Excavator temp = (Excavator)m_arrExcavator[i];
            // One border is active when the index is in range; otherwise none is.
            if (i == m_currentExcavator)
            {
                temp.m_boarder.SetActive(true);
            }
            else
            {
                temp.m_boarder.SetActive(false);
            }
        }

    }


	public void InitExcavator()
	{
		for (int i = 0; i < GameConfig.m_allExcavatorNum; i ++)
		{

			m_arrExcavator.Add(Excavator.create (m_uiGrid.transform, m_prefabExcavator, i));

		}
	}
	
	public void DibuGoldBtnClick(GameObject obj)
	{
		MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
		MonoSingleton<GoldShop>.instance.InitAndShow ();

        DisableCamera();
        // Cameras and garage buttons are turned off so that only the shop takes input.
        NGUITools.EnableButtons(MonoSingleton<NGUI_Garage>.instance.m_mgr, false);
	}



	public void BuybuyClick(GameObject obj)
	{
		// Only unowned (0) excavators get the prompt; buttons come back after 2 s through
		// HideBuyPrompt.
		if (MonoSingleton<ExcavatorOwn>.instance.GetExcavator (m_currentExcavator) == 0)
		{
			MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
			NGUITools.EnableButtons (m_background, false);
			Invoke ("ShowBuyPrompt", 0.0f);
			Invoke ("HideBuyPrompt", 2.0f);
		}
	} 
	
	public void ShowBuyPrompt()
	{
	}
	
	public void HideBuyPrompt()
	{
		NGUITools.EnableButtons(m_background, true);	
	}

      public void SetBackBtnPos()
    {
           // Left edge plus half the width plus 10: a width of 1000 and a 100-wide sprite give
           // -500 + 50 + 10 = -440, at y -310.
           m_backBtn.transform.localPosition = new Vector3(
				-m_backgroundWidth / 2
				+ m_backBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f
				+ 10,
				-310, 
				0);
       
    }

      public void SetDibuGoldPos()
    {
        // Right edge minus half the gold background minus 40: 500 - 100 - 40 = 360 for a 200-wide
        // background.
        m_dibuGold.transform.localPosition = new Vector3(
                MonoSingleton<NGUI_Garage>.instance.m_backgroundWidth / 2 
                  - m_dibuGoldBackground.GetComponent<UISprite>().width / 2f - 40, 
                -318, 
                0);


    }



    public void SetDesc(int num)
    {
        m_currentExcavator = num;
        // An index outside 0 to 2, or another language, keeps the previous sprite while still
        // updating the selection.
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {

            if (m_currentExcavator == 1)
            {
                m_desc.GetComponent<UISprite>().spriteName = "SmallDescCN";
            }
            else if (m_currentExcavator == 0)
            {
                m_desc.GetComponent<UISprite>().spriteName = "MiddleDescCN";
            }
            else if (m_currentExcavator == 2)
            {
                m_desc.GetComponent<UISprite>().spriteName = "HugeDescCN";
            }
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            if (m_currentExcavator == 1)
            {
                m_desc.GetComponent<UISprite>().spriteName = "SmallDescEN";
            }
            else if (m_currentExcavator == 0)
            {
                m_desc.GetComponent<UISprite>().spriteName = "MiddleDescEN";
            }
            else if (m_currentExcavator == 2)
            {
                m_desc.GetComponent<UISprite>().spriteName = "HugeDescEN";
            }
        }
        m_desc.GetComponent<UISprite>().MakePixelPerfect();
    }
   



    public void ShowBuy()
    {

        // An owned excavator skips payment.
        if (MonoSingleton<ExcavatorOwn>.instance.GetExcavator(m_currentExcavator) == 1)
            return;

       MonoSingleton<Pay>.instance.PayForMoney(this.gameObject, "" , "gas", "");

    }

    public void payComplete()
    {
        // Uses the selection at the moment it runs, so the entry at that index must exist in
        // m_arrExcavator.
        MonoSingleton<ExcavatorOwn>.instance.SetExcavator(m_currentExcavator, 1);
        ((Excavator)m_arrExcavator[m_currentExcavator]).SetBought();
    }

	
	public bool Buy()
	{
       return true;
	}



	void OnGUI()
	{
	}
	
	public void InitGold()
	{
		// Start value, end value and label all equal the current gold, so the display opens at the
		// current total.
		m_dibuGoldNum.GetComponent<NumberChange> ().m_goldNum = MonoSingleton<GoldNum>.instance.GetGoldNum ();
		m_dibuGoldNum.GetComponent<NumberChange> ().m_goldNumEnd = MonoSingleton<GoldNum>.instance.GetGoldNum ();
		
		m_dibuGoldNum.GetComponent<UILabel> ().text =
				MonoSingleton<GoldNum>.instance.GetGoldNum ().ToString ();
	}

	
	public void BackBtnClick(GameObject obj)
	{
		MonoSingleton<NGUI_Sound>.instance.PlaySound (SoundEnum.Button);
		
		MonoSingleton<NGUI_CoverPanel>.instance.Show ();
		// The cover tweens in 0.5 s later, after the garage exit has begun; HideExcavator then
		// clears the cover's models.
		MonoSingleton<NGUI_CoverPanel>.instance.Invoke ("ShowTween", 0.5f);
		
		MonoSingleton<NGUI_Garage>.instance.HideTween ();

        MonoSingleton<NGUI_Prestige>.instance.Hide();
        MonoSingleton<NGUI_CoverPanel>.instance.HideExcavator();
    }


    // Update is called once per frame
    void Update ()
    {

    }

}
