/*
 * Builds and runs the task board for the current level. Awake creates one item for each task
 * string in TaskItemsConfig for the level index and language. Start wires the OK button, sets the
 * level title sprite and zeroes each item's percentage. AddContentToTaskItem updates an item's
 * percent label and forwards the value to the HUD progress bar. ShowTaskBoard and HideTaskBoard
 * fade GameUI's shared background and the board in and out, and the OK handler resumes time, shows
 * the HUD and controls and reports the level start.
 */
using System.Collections;
using UnityEngine;

public class GameUI_TaskBoard : MonoSingleton<GameUI_TaskBoard> {
	public GameObject m_taskBoardMgr;
	public GameObject m_taskBoardBackground;
	public GameObject m_taskBoardOK;
    public GameObject m_taskTitle;

    public ArrayList m_arrTaskItem = new ArrayList();
    public GameObject m_taskItemContentPrefab;

    public bool m_isShow;

	void Awake () {
		base.Awake();
        SetTaskItemContent();
	}
    public void HideTween() {

    }
    public void ShowTween() {

    }

    public void InitEN() {
        NGUITools.SetUIImageButtonSprite(MonoSingleton<GameUI_TaskBoard>.instance.m_taskBoardOK, "OK-EN");
        MonoSingleton<GameUI_TaskBoard>.instance.m_taskTitle.GetComponent<UISprite>().spriteName = "Task_Window_TitleEN";
        MonoSingleton<GameUI_TaskBoard>.instance.m_taskTitle.GetComponent<UISprite>().MakePixelPerfect();
        MonoSingleton<GameUI_TaskBoard>.instance.m_taskTitle.transform.localScale = new Vector3(1.3f,1.3f,1);
    }
    public void TaskBoardOKClick(GameObject obj) {
        NGUI_GameState.m_gameState = NGUI_EGameState.InGame;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        Time.timeScale = 1;
        HideTaskBoard();
        MonoSingleton<GameUI_MainUI>.instance.ShowMainUI();
		MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("ShowControls");
        // The level number reported is one-based.
        UMengMobclick.instance.GameAnalytics_StartLevel(GameConfig.m_currentIndex + 1);
    }

    public void SetTaskItemContent() {
        float localY = 0;
        float offset = 90;
        float offsetItemY = offset;
        int count=0;

        // A language other than CN or EN takes the CN item count, but the text step below sets no
        // text for it.
        if (GameConfig.m_gameLanguage == GameLanguage.CN) {
            count = TaskItemsConfig.m_taskItemsConfigCN[GameConfig.m_currentIndex].Length;
        } else if (GameConfig.m_gameLanguage == GameLanguage.EN) {
            count = TaskItemsConfig.m_taskItemsConfigEN[GameConfig.m_currentIndex].Length;
        } else {
            count = TaskItemsConfig.m_taskItemsConfigCN[GameConfig.m_currentIndex].Length;
        }
        for (int i = 0; i < count; i++) {
            GameObject obj = Instantiate(m_taskItemContentPrefab) as GameObject;
            m_arrTaskItem.Add(obj);

            obj.SetActive(true);
            obj.name = "TaskItem" + i.ToString();
            obj.transform.parent = MonoSingleton<GameUI_TaskBoard>.instance.m_taskBoardBackground.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            // Items stack downward from y 90: each next item starts below the previous one by its
            // label height at 0.6 scale plus 5, so a label 60 high puts item 1 at 90 - 36 - 5 =
            // 49.
            if (i == 0) {
                obj.transform.localPosition = new Vector3(-312, offsetItemY, 0);

            } else {
                obj.transform.localPosition = new Vector3(-312, localY, 0);

            }
            var contentLabel = obj.GetComponent<GameUI_TaskItem>().m_content;
            contentLabel.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            var percentLabel = obj.GetComponent<GameUI_TaskItem>().m_percent;
            percentLabel.transform.localScale = new Vector3(0.4f, 0.4f, 1);
            if (GameConfig.m_gameLanguage == GameLanguage.CN) {
                contentLabel.GetComponent<UILabel>().text = TaskItemsConfig.m_taskItemsConfigCN[GameConfig.m_currentIndex][i];
            } else if (GameConfig.m_gameLanguage == GameLanguage.EN) {
                contentLabel.GetComponent<UILabel>().text = TaskItemsConfig.m_taskItemsConfigEN[GameConfig.m_currentIndex][i];
            }
            localY = obj.transform.localPosition.y - contentLabel.GetComponent<UILabel>().height * contentLabel.transform.localScale.y - 5;
        }


    }

    void OnGUI() {
    }
	
    public void AddContentToTaskItem(int i, float content) {
        // Values outside 0 to 1 are logged and dropped, and an index past the item count is
        // ignored.
        if (content > 1.0f || content < 0) {
            Debug.Log(" AddContentToTaskItem " + content);
            return;
        }
        if (i < m_arrTaskItem.Count) {
            GameObject taskItem = (GameObject)m_arrTaskItem[i];
            GameObject taskPercent = taskItem.GetComponent<GameUI_TaskItem>().m_percent;
            // The percentage is truncated, so 0.999 shows as (99%).
            taskPercent.GetComponent<UILabel>().text = "(" + ((int)(content * 100)).ToString() + "%)";
            // The last item is flagged so that a full bar hides the progress group instead of
            // emptying it.
            MonoSingleton<GameUI_MainUI>.instance.SetTaskProgress(content, i == m_arrTaskItem.Count - 1);
        }
    }
    void Start() {
        base.Start();
        UIEventListener.Get(m_taskBoardOK).onClick = TaskBoardOKClick;
        InitLevel();
        // Zeroing every item also empties the HUD bar, since each call forwards 0 to
        // SetTaskProgress.
        InitPercent();
    }

    public void InitPercent() {
        for (int i = 0; i < m_arrTaskItem.Count; i++) {
            AddContentToTaskItem(i,0);
        }
    }

    public void InitLevel() {
        // Level index 0 selects the sprite level1.
        NGUITools.SetSprite(m_taskTitle, "level" + (GameConfig.m_currentIndex + 1).ToString());
    }
    public void Show() {
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        m_taskBoardMgr.SetActive(true);
    }

    public void ShowTaskBoard() {
        NGUI_GameState.m_gameState = NGUI_EGameState.TaskBoard;
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
        m_taskBoardMgr.SetActive(true);
        m_taskBoardBackground.GetComponent<UIPlayTween>().Play(true);
    }

    public void HideTaskBoard() {
        m_isShow = true; 
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(false);
        m_taskBoardBackground.GetComponent<UIPlayTween>().Play(false);
        // The board stays active for 0.5 s of scaled time so the reverse tweens can play;
        // TaskBoardOKClick restores the time scale before calling this.
        Invoke("InActive", 0.5f);
    }

    public void InActive() {
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        m_taskBoardMgr.SetActive(false);
    }

    void Update() {
    }
}
