/*
 * Drives the in-game help overlay: a horizontally scrolling three-page grid with language-specific
 * page variants, a page indicator and a return button. SetHelpPage runs once to size everything to
 * GameUI's background width, cache the grid cell width and the scene objects, and wire the return
 * button, then leaves the overlay inactive. ShowTween opens the overlay and turns off the follow
 * camera and waypoint object. ReturnClick closes it, restores the time scale and routes back to
 * the task board or the main UI. While the shared game state is Help, Update relights the page
 * indicator from the scroll offset.
 */
using UnityEngine;


public class GameUI_Help : MonoSingleton<GameUI_Help> {
    public GameObject m_helpMgr;
    public GameObject m_bg;
    public GameObject m_page1_CN;
    public GameObject m_page1_EN;
    public GameObject m_page2_CN;
    public GameObject m_page2_EN;
    public GameObject m_page3_CN;
    public GameObject m_page3_EN;
    public GameObject m_pageIndicate1;
    public GameObject m_pageIndicate2;
    public GameObject m_pageIndicate3;

    public GameObject m_return;


    public GameObject m_grid;
    public GameObject m_helpItem;
    /// <summary>
    /// Cell width of the grid, copied in SetHelpPage after SetScrollWidth, so one page equals the
    /// background width; CheckIndicate uses it as the page size.
    /// </summary>
    public float m_gridWidth;

    public GameObject m_followcamera;
    public GameObject m_WaypointSystem;

    public void InitEN() {

    }

    public void ShowTween() {
        NGUI_GameState.m_gameState = NGUI_EGameState.Help;
        Show();
        m_helpItem.GetComponent<UIScrollView>().ResetPosition();
        m_grid.GetComponent<UICenterOnChild>().Recenter();
        m_followcamera.SetActive(false);
        // Waypoint System is found by name in SetHelpPage and may be missing from a scene, hence
        // the null check here and in Hide.
        if (m_WaypointSystem != null)
            m_WaypointSystem.SetActive(false);

        m_bg.GetComponent<UIPlayTween>().Play(true);
    }

    public void Show() {
        m_helpMgr.SetActive(true);
    }

    public void HideTween() {
        m_bg.GetComponent<UIPlayTween>().Play(false);
        // The overlay stays active until the background fade has run its full duration; Invoke
        // counts scaled time, so the hide waits while Time.timeScale is 0.
        Invoke("Hide", m_bg.GetComponent<TweenAlpha>().duration);
    }

    public void Hide() {
        m_helpMgr.SetActive(false);
        m_followcamera.SetActive(true);
        if (m_WaypointSystem != null)
            m_WaypointSystem.SetActive(true);
    }

    public void Init() {
        m_helpItem.GetComponent<UIScrollView>().ResetPosition();
        m_grid.GetComponent<UIGrid>().enabled = true;
        m_grid.GetComponent<UICenterOnChild>().Recenter();
        // Any language other than CN falls into the else branch and gets the EN pages and the EN
        // return sprite.
        if (GameConfig.m_gameLanguage == GameLanguage.CN) {
            m_page1_CN.SetActive(true);
            m_page1_EN.SetActive(false);
            m_page2_CN.SetActive(true);
            m_page2_EN.SetActive(false);
            m_page3_CN.SetActive(true);
            m_page3_EN.SetActive(false);
        } else {
            m_page1_CN.SetActive(false);
            m_page1_EN.SetActive(true);
            m_page2_CN.SetActive(false);
            m_page2_EN.SetActive(true);
            m_page3_CN.SetActive(false);
            m_page3_EN.SetActive(true);
            NGUITools.SetUIImageButtonSprite(m_return, "Task-BackEN");
        }
    }

    public void SetReturnPos() {
        // Pins the button near the left edge, 40 units in: with a background width of 1366 and a
        // sprite width of 100, x = -683 + 50 + 40 = -593.
        m_return.transform.localPosition = new Vector3((-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2) + (m_return.GetComponentInChildren<UISprite>().width / 2f) + 40, -343, 0);
    }

    public void SetBgWidth() {
        m_bg.GetComponent<UISprite>().width = (int)MonoSingleton<GameUI>.instance.m_backgroundWidth;
    }

    public void SetScrollWidth() {
        m_grid.GetComponent<UIGrid>().cellWidth = (int)MonoSingleton<GameUI>.instance.m_backgroundWidth;
        m_helpItem.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, MonoSingleton<GameUI>.instance.m_backgroundWidth, 768);
    }

    public void SetBgBoxCollider() {
        m_bg.GetComponent<BoxCollider>().size = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth, 768, 0);
    }

    public void SetHelpPage() {
        // The manager is activated first because GetComponentInChildren only finds components on
        // active objects, which SetReturnPos relies on; it is turned off again at the end.
        m_helpMgr.SetActive(true);
        Init();
        SetReturnPos();
        SetBgWidth();
        SetScrollWidth();
        SetBgBoxCollider();
        // Read after SetScrollWidth so it holds the background width rather than the prefab's cell
        // width.
        m_gridWidth = m_grid.GetComponent<UIGrid>().cellWidth;
        m_followcamera = GameObject.Find("FollowCamera");
        m_WaypointSystem = GameObject.Find("Waypoint System");


        UIEventListener.Get(m_return).onClick = ReturnClick;
        
        m_helpMgr.SetActive(false);
    }
	
    void Start(){
        base.Start();
    }

    public void ReturnClick(GameObject obj) {
        NGUI_GameState.m_gameState = NGUI_EGameState.InGame;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        Time.timeScale = 1;
        Hide();
        if (GameConfig.m_gameMode == EGameMode.Normal) {
            // In Normal mode, the first close of help leads to the task board. Later closes return
            // straight to the main UI.
            if (MonoSingleton<HelpOnce>.instance.GetShow() == 1) {
                MonoSingleton<HelpOnce>.instance.SetShow(0);
                MonoSingleton<GameUI_TaskBoard>.instance.ShowTaskBoard();
                MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
            } else {
                MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
				MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
            }
        } else if (GameConfig.m_gameMode == EGameMode.Trial) {
            MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(true);
			MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
        }
    }

    //Page Indicate
    public void SetPageIndicateOn(GameObject obj) {
        obj.GetComponent<UISprite>().spriteName = "page-on";
    }

    public void SetPageIndicateOff(GameObject obj) {
        obj.GetComponent<UISprite>().spriteName = "page-off";
    }

    /// <summary>
    /// The checks run in order and each later match overrides the earlier one, so the last
    /// threshold passed wins. With a page width of 1024 and x = -600, the first (x &lt; 512) and
    /// second (x &lt; -512) match but not the third (x &lt; -1536), so page 2 lights. At or above
    /// half a page width nothing changes.
    /// </summary>
    public void CheckIndicate() {
        if (m_helpItem.transform.localPosition.x < m_gridWidth / 2) {
            SetPageIndicateOn(m_pageIndicate1);
            SetPageIndicateOff(m_pageIndicate2);
            SetPageIndicateOff(m_pageIndicate3);
        }

        if (m_helpItem.transform.localPosition.x < -m_gridWidth / 2) {
            SetPageIndicateOff(m_pageIndicate1);
            SetPageIndicateOn(m_pageIndicate2);
            SetPageIndicateOff(m_pageIndicate3);
        }

        if (m_helpItem.transform.localPosition.x < -m_gridWidth * 3 / 2) {
            SetPageIndicateOff(m_pageIndicate1);
            SetPageIndicateOff(m_pageIndicate2);
            SetPageIndicateOn(m_pageIndicate3);
        }


        
    }
    void Update() {
        if (NGUI_GameState.m_gameState == NGUI_EGameState.Help) {
            CheckIndicate();
        }
    }
}
