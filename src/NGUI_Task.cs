/*
 * Drives the level-selection panel, which steps the player through three boards: a mode board, a
 * way (map) board, and one task board per difficulty (middle/Normal, mini, huge). Start builds
 * every button once, sizes and places the widgets from m_backgroundWidth, and wires the click
 * handlers; after that, the static m_currentTask and Mode.m_currentMode decide which board
 * ShowTween, BackBtnClick and the task helpers act on. Many steps run through Invoke by method
 * name, so renaming one of those methods breaks its call without any compile error. Unlocking a
 * level spends 1800 gold, and a shortfall opens the buy prompt, which leads to the gold shop.
 */
using UnityEngine;
using System.Collections;

public class NGUI_Task : UI_PanelSingleton<NGUI_Task>
{
    /// <summary>
    /// Start subscribes BackBtnClick to this button's click event.
    /// </summary>
    public GameObject  m_backBtn;
    public GameObject  m_prestigeBtn;
    public GameObject  m_title;

    //********************************任务区域*****
    public GameObject  m_middleUITaskGrid;
    /// <summary>
    /// Scroll view that holds the middle grid. MoveToCurrentIndex and Reposition move it, and
    /// CheckPage reads its local x every frame to pick the page dot.
    /// </summary>
    public GameObject  m_middleScrollTask;
    public GameObject  m_middleTaskBoarMgr;
    public GameObject  m_middleTaskPrefab;
    //ArrayList 中级场面的关卡记录
    public ArrayList   m_middleTaskButtons=new ArrayList();

    /// <summary>
    /// The mini and huge field groups below mirror the middle group: a grid that holds two page
    /// objects, its scroll view, the board that is shown or hidden as a whole, and the button
    /// prefab.
    /// </summary>
    public GameObject  m_miniUITaskGrid;
    public GameObject  m_miniScrollTask;
    public GameObject  m_miniTaskBoarMgr;
    public GameObject  m_miniTaskPrefab;
    //ArrayList 提供轻松场面的关卡记录
    public ArrayList   m_miniTaskButtons = new ArrayList();

	public GameObject  m_hugeUITaskGrid;
    public GameObject  m_hugeScrollTask;
    public GameObject  m_hugeTaskBoarMgr;
    public GameObject  m_hugeTaskPrefab;
    //ArrayList 提供困难模式的关卡记录
    public ArrayList   m_hugeTaskButtons = new ArrayList();

    //ArrayList 模式按钮记录
    public ArrayList   m_modeButtons = new ArrayList();
    //ArrayList 地图按钮记录
    public ArrayList   m_wayButtons = new ArrayList();

    public GameObject   m_pageNumPrefab;//页数量的预设
    public GameObject   m_pageNumMgr;//页数量的管理者
    
    /// <summary>
    /// Cached in CreatePageNum. CheckPage reads m_current from it and calls SetPageOn.
    /// </summary>
    public PageNumMgr  m_middlePageNum;//中级模式的页数量
 
    /// <summary>
    /// Set to true the first time ShowTask shows the matching board. SetTaskItem uses these flags
    /// to do the full reposition and recentre only on that first showing, and nothing in this class
    /// sets them back to false.
    /// </summary>
    public bool        m_bShowMiddle;//是否显示中模式
    public bool        m_bShowMini;//是否显示轻松模式
    public bool        m_bShowHuge;//是否显示困难模式


    public GameObject  m_driverLevelMgr;//驾徽等级布告板
    public GameObject  m_driverLevelBackground;//驾徽等级背景
    public GameObject  m_driverLevelLevel;//驾徽等级
    public GameObject  m_driverLevelTitle;//驾徽title
    public GameObject  m_driverLevelHuman;//驾徽头像

    /// <summary>
    /// Local x of the mini scroll view, captured at the end of Start. ShowPageTween measures its
    /// page offsets from this value.
    /// </summary>
    public  float      m_scrollTaskInitPosX;

    //******************************模式区域*****

    //模式板
    public GameObject   m_modeBoardMgr;
    //模式title
    public GameObject   m_modeTitle;
    //模式grid
    public GameObject   m_modeUIGrid;
    //模式prefab
    public GameObject   m_modePrefab;

    //********************************地图区域**
    //地图板
    public GameObject   m_wayBoardMgr;
    //地图grid
    public GameObject   m_wayUIGrid;
    //地图prefab
    public GameObject   m_wayPrefab;

    public GameObject   m_wayScrollWay;

    //******************************解锁提示区域**
    public GameObject   m_levelPromptMgr;//解锁提示管理者
    public GameObject   m_levelPromptBg;//解锁提示背景
    public GameObject   m_levelPromptOK;//解锁OK按钮
    public GameObject   m_levelPromptCancel;//解锁取消按钮
    public GameObject   m_levelPromptTitle;//解锁提示titile
    public GameObject   m_levelPromptContent;//解锁提示文本
    /// <summary>
    /// Zero-based index of the level the prompt offers to unlock. The analytics label shows it plus
    /// one.
    /// </summary>
    public int          m_levelPromptLevelNum;//要解锁关卡的索引

    //*****************************底部金币区域******
    public GameObject   m_dibuGold;//底部金币
    public GameObject   m_dibuGoldBackground;//底部金币背景
    public GameObject   m_dibuGoldBuy;//底部金币购买按钮
    public GameObject   m_dibuGoldNum;//底部金币数量

    //***************************购买提示
    public GameObject   m_buyPromptBuy;
    public GameObject   m_buypromptCancel;
    public GameObject   m_buyPromptContent;
    public GameObject   m_buyPromptMgr;
    public GameObject   m_buyPromptBg;

    //当前点中的关卡索引, 用于移动到指定关卡.
    public  int         m_currentClickLevelIndex;
    //保留初始值
    public Vector3     m_firstPagePos;
    //页面宽度
    public float       m_pageWidth;

    //当前类型
    public static ETask  m_currentTask=ETask.Mode;

    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        base.Start();
        // On first login the panel starts hidden and no intro tween plays. Otherwise it is shown
        // with its tweens.
        if (NGUI_PanelManager.m_isFirstLogin)
        {
            Hide();
        }
        else
        {
            Show();
            this.ShowTween();
        }

        UIEventListener.Get(m_backBtn).onClick          += BackBtnClick;
        UIEventListener.Get(m_prestigeBtn).onClick      += PrestigeBtnClick; 
        UIEventListener.Get(m_levelPromptOK).onClick    += LevelPromptOKClick;
        UIEventListener.Get(m_levelPromptCancel).onClick+= LevelPromptCancelClick;
        UIEventListener.Get(m_dibuGoldBuy).onClick      += DibuBuyClick;
        // These two use plain assignment instead of +=, so they replace any handler already on the
        // buy prompt's buttons instead of adding to it.
        UIEventListener.Get(m_buyPromptBuy).onClick     = this.BuyClick;
        UIEventListener.Get(m_buypromptCancel).onClick  = this.CancelClick;

        SetBackBtnPos();

        // Order matters here. The grids must be filled by CreateTask before SetPageWidth reads the
        // middle grid's cellWidth and SetFirstPagePos samples the mini scroll position.
        SetModeItem();
        SetWayItem();
        CreateTask();
        SetFirstPagePos();
        SetPageWidth();
        SetDriverLevel(PrestigeScore.GetPrestigeScore());
        SetDriverLevelPos();
        SetMgrWidth();
        CreatePageNum();
        InitGoldNum();
        m_currentClickLevelIndex =0;
        // Sampled after the layout steps above, as the base x for ShowPageTween.
        m_scrollTaskInitPosX = m_miniScrollTask.transform.localPosition.x;
        // Stretches the buy-prompt background to the full background width, as SetMgrWidth does
        // for the boards.
        m_buyPromptBg.GetComponent<UISprite>().width=(int)MonoSingleton<NGUI_Task>.instance.m_backgroundWidth;
    }

    /// <summary>
    /// Buy button on the not-enough-gold prompt: closes the prompt and opens the gold shop.
    /// </summary>
    public void BuyClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        m_buyPromptMgr.SetActive(false);
        MonoSingleton<GoldShop>.instance.InitAndShow();
    }
    /// <summary>
    /// Cancelling the buy prompt returns to the unlock prompt it replaced, instead of closing both.
    /// </summary>
    public void CancelClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        m_buyPromptMgr.SetActive(false);
        m_levelPromptMgr.SetActive(true);
    }
    /// <summary>
    /// Gold purchase from the bottom bar. It flags the shop as opened from here before showing it
    /// and disables every button under m_mgr, so the panel behind cannot be clicked while the shop
    /// is open.
    /// </summary>
    public void DibuBuyClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        MonoSingleton<GoldShop>.instance.m_isFromGold = true;
        MonoSingleton<GoldShop>.instance.InitAndShow();
        NGUITools.EnableButtons(MonoSingleton<NGUI_Task>.instance.m_mgr, false);
    }

   /// <summary>
   /// /生成页数量的dot
   /// </summary>
    public void CreatePageNum()
    {
        // Asks the page-dot manager for its dots with arguments 2 and 0, then caches the component
        // for CheckPage.
        m_pageNumMgr.GetComponent<PageNumMgr>().CreatePageNum(2,0);
        m_middlePageNum = m_pageNumMgr.GetComponent<PageNumMgr>();
    }

    //显示解锁关卡的提示框.
    public void ShowLevelPromt()
    {
        m_levelPromptMgr.SetActive(true);
    }
    public void HideLevelPrompt()
    {
        m_levelPromptMgr.SetActive(false);
    }
    /// <summary>
    /// Unlocking costs a fixed 1800 gold. With 2000 gold and m_levelPromptLevelNum 4, both
    /// analytics events use the label ending "05", the balance becomes 200, LevelOpen marks index 4
    /// as 1, SetTaskItem refreshes the buttons, and the panel's buttons are enabled again. With
    /// 1799 or less, nothing is spent and the unlock prompt is swapped for the buy prompt.
    /// </summary>
    public void LevelPromptOKClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        if (MonoSingleton<GoldNum>.instance.GetGoldNum() >= 1800)
        {
			UMengMobclick.instance.GameAnalytics_Buy("解锁关卡"+(m_levelPromptLevelNum+1).ToString("d02"), 1, 1800);
			UMengMobclick.instance.GameAnalytics_Use("解锁关卡"+(m_levelPromptLevelNum+1).ToString("d02"), 1, 1800);
			
            // The balance is read again and written back in a single step, after the check above
            // has guaranteed that it stays non-negative.
            MonoSingleton<GoldNum>.instance.SetGoldNum(MonoSingleton<GoldNum>.instance.GetGoldNum() - 1800);
            MonoSingleton<LevelOpen>.instance.Set(m_levelPromptLevelNum, 1);
            SetTaskItem();
            m_levelPromptMgr.SetActive(false);
            NGUITools.EnableButtons(MonoSingleton<NGUI_Task>.instance.m_mgr, true);
        }
        else
        {
            MonoSingleton<NGUI_Task>.instance.m_levelPromptMgr.SetActive(false);
            MonoSingleton<NGUI_Task>.instance.m_buyPromptMgr.SetActive(true);
        }
    }
    /// <summary>
    /// Closing the prompt without buying re-enables the panel buttons that were disabled while it
    /// was open.
    /// </summary>
    public void LevelPromptCancelClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        NGUITools.EnableButtons(MonoSingleton<NGUI_Task>.instance.m_mgr, true);
        HideLevelPrompt();
    }
    /// <summary>
    /// Gives all five boards the background width, so that their centred layouts fill the screen
    /// width.
    /// </summary>
    public void SetMgrWidth()
    {
        m_modeBoardMgr.GetComponent<UISprite>().width = (int)m_backgroundWidth;
        m_wayBoardMgr.GetComponent<UISprite>().width  = (int)m_backgroundWidth;

        m_miniTaskBoarMgr.GetComponent<UISprite>().width = (int)m_backgroundWidth;
        m_hugeTaskBoarMgr.GetComponent<UISprite>().width = (int)m_backgroundWidth;
        m_middleTaskBoarMgr.GetComponent<UISprite>().width = (int)m_backgroundWidth;
    }
    public void SetWayScrollPos()
    {
        Debug.Log("SetWayScrollPos");
        // Scrolls the way list to the fixed point (0, 1000) in the scroll view's space.
        m_wayScrollWay.GetComponent<UIScrollView>().MoveToPoint(new Vector3(0f, 1000f, 0));
    }
    public void SetDriverLevelPos()
    {
        // x anchors the badge to the right edge with a 30-unit margin, and y puts its bottom edge
        // at -366. For example, with a background width of 1280 and a badge 200 wide, x = 640 -
        // 100 - 30 = 510.
        m_driverLevelMgr.transform.localPosition = new Vector3(MonoSingleton<NGUI_Task>.instance.m_backgroundWidth /2f - m_driverLevelBackground.GetComponent<UISprite>().width/2f-30, -366f + m_driverLevelBackground.GetComponent<UISprite>().height / 2f, 0f);
        // Setting from.x and to.x to the computed x keeps the tween from moving the badge
        // sideways, so only its other axes animate.
        m_driverLevelMgr.GetComponent<TweenPosition>().from.x = m_driverLevelMgr.transform.localPosition.x;
        m_driverLevelMgr.GetComponent<TweenPosition>().to.x = m_driverLevelMgr.transform.localPosition.x;
       
    }

    public void PlayDriverLevelTween()
    {
        m_driverLevelMgr.GetComponent<UIPlayTween>().Play(true);
    }
    public void PlayDriverLevelTweenBack()
    {
        m_driverLevelMgr.GetComponent<UIPlayTween>().Play(false);
    }

    public void SetFirstPagePos()
    {
        // Copies the mini scroll view's local position at the end of layout.
        m_firstPagePos = m_miniScrollTask.transform.localPosition;
    }
    public void SetPageWidth()
    {
        // One page spans one middle-grid cell. CheckPage uses this width to convert the scroll x
        // into a page number.
        m_pageWidth = m_middleUITaskGrid.GetComponent<UIGrid>().cellWidth;
    }

    /// <summary>
    /// Adds one mode button per GameConfig.m_modeNum to the mode grid. Calling this again adds
    /// duplicates, because the list is not cleared first.
    /// </summary>
    public void SetModeItem()
    {
        for (int i = 0; i < GameConfig.m_modeNum; ++i)
        {
            m_modeButtons.Add(Mode.create(m_modeUIGrid.transform, m_modePrefab, i));
        }
    }
    /// <summary>
    /// Asks every existing way button to rebuild its items. It creates no buttons.
    /// </summary>
    public void SetWayItems()
    {
        for (int i = 0; i < m_wayButtons.Count; ++i)
        {
            Way wayTmp = (Way)m_wayButtons[i];
            wayTmp.SetItems();
        }
    }
    public void SetWayItem()
    {
        for (int i = 0; i < GameConfig.m_wayNum; ++i)
        {
            m_wayButtons.Add(Way.create(m_wayUIGrid.transform, m_wayPrefab, i));
        }

        // Enabling the UIGrid lets NGUI lay out the way buttons just created.
        m_wayUIGrid.GetComponent<UIGrid>().enabled = true;
        
    }
    
    /// <summary>
    /// Destroys the middle buttons' GameObjects and empties the list. The mini and huge lists are
    /// left untouched.
    /// </summary>
    public void DestroyTaskButton()
    {
        for (int i = 0; i < m_middleTaskButtons.Count; ++i)
        {
            Destroy(((TaskButton)m_middleTaskButtons[i]).gameObject);
        }
        m_middleTaskButtons.Clear();
    }

    /// <summary>
    /// Each Show method starts the board's forward tween and then activates exactly one of the
    /// three task boards, deactivating the other two.
    /// </summary>
    public void ShowMiddle()
    {
        m_middleTaskBoarMgr.GetComponent<UIPlayTween>().Play(true);
        m_middleTaskBoarMgr.SetActive(true);
        m_miniTaskBoarMgr.SetActive(false);
        m_hugeTaskBoarMgr.SetActive(false);
    }

    public void ShowMini()
    {
        m_miniTaskBoarMgr.GetComponent<UIPlayTween>().Play(true);
        m_middleTaskBoarMgr.SetActive(false);
        m_miniTaskBoarMgr.SetActive(true);
        m_hugeTaskBoarMgr.SetActive(false);
    }

    public void ShowHuge()
    {
        m_hugeTaskBoarMgr.GetComponent<UIPlayTween>().Play(true);
        m_middleTaskBoarMgr.SetActive(false);
        m_miniTaskBoarMgr.SetActive(false);
        m_hugeTaskBoarMgr.SetActive(true);
    }

    public void HideTask()
    {
        m_middleTaskBoarMgr.SetActive(false);
        m_miniTaskBoarMgr.SetActive(false);
        m_hugeTaskBoarMgr.SetActive(false);
    }

    //设置任务显示项
    public void SetTaskItem()
    {
        
        // When the board for the current mode has been shown before, only the button states are
        // refreshed. The full path below runs the first time for each mode.
        if (Mode.m_currentMode==EMode.Normal)
        {
            if (m_bShowMiddle == true)
            {
                ShowTask();
                return;
            }
        }
        if (Mode.m_currentMode == EMode.Mini)
        {
            if(m_bShowMini==true)
            {
                ShowTask();
                return;
            }
        }
        if (Mode.m_currentMode == EMode.Huge)
        {
            if(m_bShowHuge==true)
            {
                ShowTask();
                return;
            }
        }
        // First showing: ShowTask sets the flag, the scroll view is reset, and the grid is laid
        // out. The move to the saved level and the recentre are deferred through Invoke with a
        // delay of 0, so they run after the layout instead of inline.
        ShowTask();
        Reposition();
        ArrangeGrid();
        Invoke("MoveToCurrentIndex", 0f);
        Invoke("Recenter", 0f);
    }

    public void ShowTask()
    {
        // Refreshes every button of the current mode's list with its own index, marks that mode as
        // shown, and brings up its board. Other modes' buttons are not updated.
        TaskButton.CheckIsShow();
        if (Mode.m_currentMode == EMode.Normal)
        {
            for (int i = 0; i < m_middleTaskButtons.Count; ++i)
            {
                TaskButton taskTmp = (TaskButton)m_middleTaskButtons[i];
                taskTmp.UpdateButton(taskTmp.m_index);
            }
            m_bShowMiddle = true;
            ShowMiddle();
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            for (int i = 0; i < m_miniTaskButtons.Count; ++i)
            {
              TaskButton  taskTmp = (TaskButton)m_miniTaskButtons[i];
                
                taskTmp.UpdateButton(taskTmp.m_index);
            }
            m_bShowMini = true;

            ShowMini();
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            for (int i = 0; i < m_hugeTaskButtons.Count; ++i)
            {
                TaskButton taskTmp = (TaskButton)m_hugeTaskButtons[i];
                taskTmp.UpdateButton(taskTmp.m_index);
            }
            m_bShowHuge = true;
            ShowHuge();
        }

    }
    /// <summary>
    /// Builds two page objects per difficulty grid and fills each with buttons in a 4-column, 2-row
    /// layout. Page 0 takes indices 0-7 and page 1 takes the rest. Mode.m_currentMode is switched
    /// to each difficulty while its buttons are created, and it is reset to Normal at the end.
    /// </summary>
    public void CreateTask()
    {
        TaskButton.CheckIsShow();
        Mode.m_currentMode = EMode.Normal;

        //中级模式

        GameObject page0 = new GameObject("page0");
        GameObject page1 = new GameObject("page1");

        page0.transform.parent = m_middleUITaskGrid.transform;
        page1.transform.parent = m_middleUITaskGrid.transform;

        // The cell size of each grid is the size of one page, and the button positions below are
        // fractions of it.
        float width1 = m_middleUITaskGrid.GetComponent<UIGrid>().cellWidth;
        float height1 = m_middleUITaskGrid.GetComponent<UIGrid>().cellHeight;

        page0.transform.localScale = Vector3.one;
        page1.transform.localScale = Vector3.one;
        for (int i = 0; i < GameConfig.m_middleSceneNum; ++i)
        {
            TaskButton taskTmp = TaskButton.create(m_middleUITaskGrid.transform, m_middleTaskPrefab, i);
            if (i < 8)
            {
                taskTmp.transform.parent=page0.transform;
                // Columns sit at -3w/8, -w/8, w/8 and 3w/8, and rows at ±h/4. For example, with w
                // = 1000, i = 5 gives x = -375 + 1*250 = -125, and 5/4 = 1 puts it in the lower
                // row (-h/4).
                taskTmp.transform.localPosition = new Vector3(-width1 * 3 / 8 + i % 4 * width1 / 4, (i / 4 == 0 ? 1 : -1) * height1 / 4, 0f);
            }
            else
            {
                taskTmp.transform.parent=page1.transform;
                // On the second page, indices 8-11 have i/4 == 2 and go to the upper row. Index 14
                // gives x = -375 + 2*250 = 125 and 14/4 = 3, so it lands in the lower row.
                taskTmp.transform.localPosition = new Vector3(-width1 * 3 / 8 + i % 4 * width1 / 4, (i / 4 == 2 ? 1 : -1) * height1 / 4, 0f);
            }
            m_middleTaskButtons.Add(taskTmp);
        }

        //轻松模式
        Mode.m_currentMode = EMode.Mini;

        // These page objects reuse the names "page0" and "page1", but they sit under the mini
        // grid, so they do not clash with the middle ones.
        GameObject page2 = new GameObject("page0");
        GameObject page3 = new GameObject("page1");

        page2.transform.parent = m_miniUITaskGrid.transform;
        page3.transform.parent = m_miniUITaskGrid.transform;

        float width2 = m_miniUITaskGrid.GetComponent<UIGrid>().cellWidth;
        float height2 = m_miniUITaskGrid.GetComponent<UIGrid>().cellHeight;

        page2.transform.localScale = Vector3.one;
        page3.transform.localScale = Vector3.one;
        for (int i = 0; i < GameConfig.m_miniSceneNum; ++i)
        {
            TaskButton taskTmp = TaskButton.create(m_miniUITaskGrid.transform, m_miniTaskPrefab, i);
            if (i < 8)
            {
                taskTmp.transform.parent = page2.transform;
                taskTmp.transform.localPosition = new Vector3(-width2 * 3 / 8 + i % 4 * width2 / 4, (i / 4 == 0 ? 1 : -1) * height2 / 4, 0f);
            }
            else
            {
                taskTmp.transform.parent = page3.transform;
                taskTmp.transform.localPosition = new Vector3(-width2 * 3 / 8 + i % 4 * width2 / 4, (i / 4 == 2 ? 1 : -1) * height2 / 4, 0f);
            }
            m_miniTaskButtons.Add(taskTmp);
        }

        //困难模式

        Mode.m_currentMode = EMode.Huge;
        GameObject page4 = new GameObject("page0");
        GameObject page5 = new GameObject("page1");

        page4.transform.parent = m_hugeUITaskGrid.transform;
        page5.transform.parent = m_hugeUITaskGrid.transform;

        float width3 = m_hugeUITaskGrid.GetComponent<UIGrid>().cellWidth;
        float height3 = m_hugeUITaskGrid.GetComponent<UIGrid>().cellHeight;

        page4.transform.localScale = Vector3.one;
        page5.transform.localScale = Vector3.one;
        for (int i = 0; i < GameConfig.m_hugeSceneNum; ++i)
        {
            TaskButton taskTmp = TaskButton.create(m_hugeUITaskGrid.transform, m_hugeTaskPrefab, i);
            if (i < 8)
            {
                taskTmp.transform.parent = page4.transform;
                taskTmp.transform.localPosition = new Vector3(-width3 * 3 / 8 + i % 4 * width3 / 4, (i / 4 == 0 ? 1 : -1) * height3 / 4, 0f);
            }
            else
            {
                taskTmp.transform.parent = page5.transform;
                taskTmp.transform.localPosition = new Vector3(-width3 * 3 / 8 + i % 4 * width3 / 4, (i / 4 == 2 ? 1 : -1) * height3 / 4, 0f);
            }
            m_hugeTaskButtons.Add(taskTmp);
        }
        //恢复
        Mode.m_currentMode = EMode.Normal;

    }

    /// <summary>
    /// Resets the scroll view of the current mode's grid to its starting position.
    /// </summary>
    public void Reposition()
    {
        if (Mode.m_currentMode == EMode.Normal)
        {
            m_middleScrollTask.GetComponent<UIScrollView>().ResetPosition();
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            m_miniScrollTask.GetComponent<UIScrollView>().ResetPosition();
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            m_hugeScrollTask.GetComponent<UIScrollView>().ResetPosition();
        }
    }
    /// <summary>
    /// Snaps the current mode's grid to its nearest page through UICenterOnChild.
    /// </summary>
    public void Recenter()
    {
        if (Mode.m_currentMode == EMode.Normal)
        {
            m_middleUITaskGrid.GetComponent<UICenterOnChild>().Recenter();
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            m_miniUITaskGrid.GetComponent<UICenterOnChild>().Recenter();
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            m_hugeUITaskGrid.GetComponent<UICenterOnChild>().Recenter();
        }
    }
    /// <summary>
    /// Enabling the current mode's UIGrid lets it reposition its page children. Recenter then
    /// centres on a page.
    /// </summary>
    public void ArrangeGrid()
    {
        if (Mode.m_currentMode == EMode.Normal)
        {
            m_middleUITaskGrid.GetComponent<UIGrid>().enabled = true;
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            m_miniUITaskGrid.GetComponent<UIGrid>().enabled = true;
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            m_hugeUITaskGrid.GetComponent<UIGrid>().enabled = true;
        }
        
        Recenter();
    }

    // 让指定索引的关卡显示到中间
    public void MoveToCurrentIndex()
    {
        // An existing SpringPanel is destroyed first, so a spring animation still running cannot
        // pull the view away from the relative move.
        if (Mode.m_currentMode == EMode.Normal)
        {
            if (m_middleScrollTask.GetComponent<SpringPanel>() != null)
            {                
                Destroy(m_middleScrollTask.GetComponent<SpringPanel>());
            }
            // The level index is turned into a page offset: -index/8 is truncated toward zero.
            // Index 3 gives 0, so the move is 1000*1 - 500 = 500. Index 10 gives -1, so the move
            // is 1000*0 - 500 = -500.
            m_middleScrollTask.GetComponent<UIScrollView>().MoveRelative(new Vector3(1000f*(-TaskButton.m_currentMiddleIndex / 8 + 1) - 500f, 0f, 0f)); 
            Debug.Log(" MoveToCurretnIndex "+TaskButton.m_currentMiddleIndex/8);
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            if (m_miniScrollTask.GetComponent<SpringPanel>() != null)
            {
                Destroy(m_miniScrollTask.GetComponent<SpringPanel>());
            }
            // Mini and huge move 400 units left per level index. Index 3 moves -1200.
            m_miniScrollTask.GetComponent<UIScrollView>().MoveRelative(new Vector3(-400f * TaskButton.m_currentMiniIndex, 0f, 0f));
            Debug.Log(" MoveToCurretnIndex "+TaskButton.m_currentMiniIndex);
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            if (m_hugeScrollTask.GetComponent<SpringPanel>() != null)
            {
                Destroy(m_hugeScrollTask.GetComponent<SpringPanel>());
            }
            m_hugeScrollTask.GetComponent<UIScrollView>().MoveRelative(new Vector3(-400f * TaskButton.m_currentHugeIndex, 0f, 0f));
            Debug.Log(" MoveToCurretnIndex "+TaskButton.m_currentHugeIndex);
        }
    }

    //返回按钮
    public void BackBtnClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        // Back steps down one level. From Mode it leaves for the cover panel, from Way it returns
        // to Mode, and from Task it returns to Mode.
        switch (m_currentTask)
        {
            case ETask.Mode:
                MonoSingleton<NGUI_CoverPanel>.instance.Show();
                // The cover panel's intro is delayed 0.5 s, while this panel's HideTween plays and
                // its own Hide waits 1 s.
                MonoSingleton<NGUI_CoverPanel>.instance.Invoke("ShowTween", 0.5f);
                HideTween();
                PlayModeBoardMgrTweenBack();
                MonoSingleton<NGUI_Prestige>.instance.Hide();
                break;
            case ETask.Way:
                m_currentTask = ETask.Mode;
                PlayWayBoardMgrTweenBack();
                PlayModeBoardMgrTween();
                break;
            case ETask.Task:
                m_currentTask = ETask.Mode;
                HideTaskBoardMgr();
                PlayModeBoardMgrTween();
                break;
            default:
            break;

        }

    }
    public void SetBackBtnPos()
    {
        // Anchors the back button to the left edge, with its sprite half-width plus a 30-unit
        // margin, and slides it up from y -450 to y -310. For example, a width of 1280 and a
        // sprite 100 wide give x = -640 + 50 + 30 = -560.
        m_backBtn.GetComponent<TweenPosition>().to = new Vector3(
                                                -MonoSingleton<NGUI_Task>.instance.m_backgroundWidth / 2f +
                                                 m_backBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f+30f
                                                , -310f,0f);
        m_backBtn.GetComponent<TweenPosition>().from = new Vector3(
                                                -MonoSingleton<NGUI_Task>.instance.m_backgroundWidth / 2f +
                                                 m_backBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().width / 2f + 30f
                                                , -450f, 0f);
    }
    public void InitGoldNum()
    {
        // Shows the current gold balance as plain text. LevelPromptOKClick changes the balance but
        // does not call this method.
        m_dibuGoldNum.GetComponent<UILabel>().text = MonoSingleton<GoldNum>.instance.GetGoldNum().ToString();
    }
    //显示函数
    public override void ShowTween()
    {
        // Entering this panel switches the global game state to Task before any tween runs.
        NGUI_GameState.m_gameState = NGUI_EGameState.Task;

        // These tweens are started through Invoke with a delay of 0, so they are deferred instead
        // of running inside this call.
        Invoke("PlayDriverLevelTween", 0f);
        Invoke("PlayBackBtnTween", 0f);
        Invoke("PlayPrestigeBtnTween", 0f);
        Invoke("PlayBackgroundTween", 0f);

        
        if (GameConfig.m_gameMode == EGameMode.Normal)
        {
            switch (m_currentTask)
            {
                case ETask.Mode:
                    m_wayBoardMgr.SetActive(false);
                    m_miniTaskBoarMgr.SetActive(false);
                    PlayModeBoardMgrTween();
                    break;
                case ETask.Way:
                    m_modeBoardMgr.SetActive(false);
                    m_miniTaskBoarMgr.SetActive(false);
                    PlayWayBoardMgrTween();
                    break;
                // Reopening on the task board also runs SetTaskItem, which builds or refreshes the
                // buttons for the current mode.
                case ETask.Task:
                    m_modeBoardMgr.SetActive(false);
                    m_wayBoardMgr.SetActive(false);

                    PlayTaskBoardMgrTween();
                    SetTaskItem();
                    break;
                default:
                    break;
            }
        }
        else if (GameConfig.m_gameMode == EGameMode.Trial)
        {
            // Trial mode always opens on the mode board and forces the Normal difficulty.
            Mode.m_currentMode = EMode.Normal;
            m_wayBoardMgr.SetActive(false);
            m_miniTaskBoarMgr.SetActive(false);
            PlayModeBoardMgrTween();
        }
    }
    void OnGUI()
    {
    }

    public void ShowPageTween()
    {
        // Pages are taken as 760 units apart, measured from the x recorded at Start. With a start
        // x of 0 and m_currentIndex 2, the point is -1520. Only the mini scroll view is moved.
        float movePosX = GameConfig.m_currentIndex * 760;
        movePosX = m_scrollTaskInitPosX - movePosX;
        UIScrollView scrollTmp = m_miniScrollTask.GetComponent<UIScrollView>();
        scrollTmp.MoveToPoint(new Vector3(movePosX , 0, 0));
    }


    //隐藏函数
    public override void HideTween()
    {
        Invoke("PlayDriverLevelTweenBack", 0f);
        Invoke("PlayBackBtnTweenBack", 0f);
        Invoke("PlayPrestigeBtnTweenBack", 0f);
        Invoke("PlayBackgroundTweenBack", 0f);
        // Hide is delayed 1 s so the reverse tweens can finish before the panel is deactivated.
        Invoke("Hide", 1.0f);
    }

    /// <summary>
    /// Picks the badge sprites by score bands: 0-100, 101-200, 201-300, 301-500, 501-800, and above
    /// 800. A score of 250 selects the Senior sprites. A negative score, or a language other than
    /// CN or EN, leaves the sprites unchanged.
    /// </summary>
    public void SetDriverLevel(int tmpScore)
    {
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {

            if (tmpScore >= 0 && tmpScore <= 100)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelPrimaryCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanPrimary";
            }
            if (tmpScore > 100 && tmpScore <= 200)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelIntermediateCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanIntermediate";
            }
            if (tmpScore > 200 && tmpScore <= 300)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelSeniorCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanSenior";
            }
            if (tmpScore > 300 && tmpScore <= 500)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelExpertCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanExpert";
            }
            if (tmpScore > 500 && tmpScore <= 800)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelMaterCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanMaster";
            }
            if (tmpScore > 800)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelDiamondCN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanDiamond";
            }
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            if (tmpScore >= 0 && tmpScore <= 100)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelPrimaryEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanPrimary";
            }
            if (tmpScore > 100 && tmpScore <= 200)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelIntermediateEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanIntermediate";
            }
            if (tmpScore > 200 && tmpScore <= 300)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelSeniorEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanSenior";
            }
            if (tmpScore > 300 && tmpScore <= 500)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelExpertEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanExpert";
            }
            if (tmpScore > 500 && tmpScore <= 800)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelMaterEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanMaster";
            }
            if (tmpScore > 800)
            {
                m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelDiamondEN";
                m_driverLevelHuman.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelHumanDiamond";
            }
        }
    }

    public void PlayTaskBoardMgrTween()
    {
        if (Mode.m_currentMode == EMode.Normal)
        {
            ShowMiddle();
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            ShowMini();
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            ShowHuge();
        }
    }

    /// <summary>
    /// Plays the current board's tween in reverse and deactivates the board after its TweenAlpha
    /// duration. HideTaskBoardMgr reads Mode.m_currentMode when it fires, not when this method was
    /// called.
    /// </summary>
    public void PlayTaskBoardMgrTweenBack()
    {
        if (Mode.m_currentMode == EMode.Normal)
        {
            m_middleTaskBoarMgr.GetComponent<UIPlayTween>().Play(false);
            Invoke("HideTaskBoardMgr", m_middleTaskBoarMgr.GetComponent<TweenAlpha>().duration);
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            m_miniTaskBoarMgr.GetComponent<UIPlayTween>().Play(false);
            Invoke("HideTaskBoardMgr", m_miniTaskBoarMgr.GetComponent<TweenAlpha>().duration);
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            m_hugeTaskBoarMgr.GetComponent<UIPlayTween>().Play(false);
            Invoke("HideTaskBoardMgr", m_hugeTaskBoarMgr.GetComponent<TweenAlpha>().duration);
        }
    }

    public void HideTaskBoardMgr()
    {

        if (Mode.m_currentMode == EMode.Normal)
        {
            m_middleTaskBoarMgr.SetActive(false);

        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            m_miniTaskBoarMgr.SetActive(false);
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            m_hugeTaskBoarMgr.SetActive(false);
        }
    }

    public void PlayWayBoardMgrTween()
    {
        m_wayBoardMgr.SetActive(true);
        m_wayBoardMgr.GetComponent<UIPlayTween>().Play(true);
    }

    public void PlayWayBoardMgrTweenBack()
    {
        m_wayBoardMgr.GetComponent<UIPlayTween>().Play(false);
        // The board stays active until the fade finishes, then is deactivated after the same
        // duration.
        Invoke("HideWayBoardMgr", m_wayBoardMgr.GetComponent<TweenAlpha>().duration);
    }
    public void HideWayBoardMgr()
    {
        m_wayBoardMgr.SetActive(false);
    }

    public void PlayModeBoardMgrTween()
    {
        m_modeBoardMgr.SetActive(true);
        m_modeBoardMgr.GetComponent<UIPlayTween>().Play(true);
    }

    public void PlayModeBoardMgrTweenBack()
    {
        m_modeBoardMgr.GetComponent<UIPlayTween>().Play(false);
        Invoke("HideModeBoardMgr", m_modeBoardMgr.GetComponent<TweenAlpha>().duration);

    }
    public void HideModeBoardMgr()
    {
        m_modeBoardMgr.SetActive(false);
    }

    /// <summary>
    /// Locks the buy prompt's buttons for 1 s, so a rapid second tap is ignored.
    /// </summary>
    public void ControlClick()
    {
        NGUITools.EnableButtons(m_buyPromptMgr, false);
        Invoke("EnableClick", 1f);
    }

    public void EnableClick()
    {
        NGUITools.EnableButtons(m_buyPromptMgr, true);
    }

    public void PlayBackBtnTween()
    {
        m_backBtn.GetComponent<UIPlayTween>().Play(true);
    }

    public void PlayBackBtnTweenBack()
    {
        m_backBtn.GetComponent<UIPlayTween>().Play(false);
    }

    public void PlayPrestigeBtnTween()
    {
    }

    public void PlayPrestigeBtnTweenBack()
    {

    }

    public void PlayBackgroundTween()
    {
        m_background.GetComponent<UIPlayTween>().Play(true);
    }
    public void PlayBackgroundTweenBack()
    {
        m_background.GetComponent<UIPlayTween>().Play(false);
    }

    ////荣誉按钮.
    public void PrestigeBtnClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        MonoSingleton<NGUI_CoverPanel>.instance.Hide();
        MonoSingleton<NGUI_Task>.instance.Hide();
        MonoSingleton<NGUI_Prestige>.instance.Show();
        MonoSingleton<NGUI_Prestige>.instance.ShowTween();
    }

    
    //检查页数量是不是合法
    public void CheckPage()
    {
        if (MonoSingleton<NGUI_Task>.instance.gameObject.activeSelf == false)
        {
            return;
        }
        //左侧临界判断
        if (m_middleScrollTask.transform.localPosition.x > m_pageWidth * -(m_middlePageNum.m_current - 1))
        {
            if (m_middleScrollTask.transform.localPosition.x < m_pageWidth * -(m_middlePageNum.m_current - 1) + m_pageWidth)
            {
                m_middlePageNum.SetPageOn(m_middlePageNum.m_current - 1);
                return;
            }
        }
        //右侧临界判断
        if (m_middleScrollTask.transform.localPosition.x > m_pageWidth * -m_middlePageNum.m_current- m_pageWidth)
        {
            if (m_middleScrollTask.transform.localPosition.x < m_pageWidth * -m_middlePageNum.m_current )
            {
                m_middlePageNum.SetPageOn(m_middlePageNum.m_current + 1);
                return;
            }
        }
    }
    

    public override void InitEN()
    {
        // Swaps the title, back button, badge and prompt sprites to their EN versions.
        // MakePixelPerfect resizes each swapped sprite to its native size. The CN branch changes
        // nothing.
        if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            m_title.GetComponent<UISprite>().spriteName = "Task-TitleEN";
            m_title.GetComponent<UISprite>().MakePixelPerfect();

            NGUITools.SetUIImageButtonSprite(m_backBtn, "Task-BackEN");

            

            m_driverLevelLevel.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelPrimaryEN";
            m_driverLevelLevel.GetComponent<UISprite>().MakePixelPerfect();

          

            m_driverLevelTitle.GetComponent<UISprite>().spriteName = "Prestige-DriverLevelTitleEN";
            m_driverLevelTitle.GetComponent<UISprite>().MakePixelPerfect();


            NGUITools.SetSprite(m_levelPromptTitle, "Mini-Title-EN");
            NGUITools.SetUIImageButtonSprite(m_levelPromptOK, "Level-Prompt-Unlock-EN");
            NGUITools.SetUIImageButtonSprite(m_levelPromptCancel, "Level-Prompt-Cancel-EN");
            
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {

        }

    }

    void Update()
    {
        // The page dot is recomputed every frame from the middle scroll position.
        CheckPage();
    }


}
