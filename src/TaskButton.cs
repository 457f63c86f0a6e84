/*
 * Builds and drives the level-select buttons for three modes, Normal, Mini and Huge. Each mode has
 * a static 16-row table holding a sprite name, a lock flag and a star threshold. CheckIsShow
 * rewrites the current mode's lock flags from the player's star total, and create reads them
 * through UpdateButton, so CheckIsShow must run first for a button to show the right state.
 * Clicking a locked button opens the task screen's unlock prompt. Any other click maps the button
 * to a level number counted across all three modes and loads that level.
 */
using System;
using System.Collections;

using UnityEngine;

public class TaskButton : MonoBehaviour {
	
	public GameObject m_scrollTask;
	public GameObject m_uiGrid;
	public GameObject m_taskButton;
	public GameObject m_btn;
	public GameObject m_num;
	public GameObject m_title;
	public GameObject m_starMgr;
	public GameObject m_star0;
	public GameObject m_star1;
	public GameObject m_star2;
	public GameObject m_star3;
	public GameObject m_star4;
	public GameObject m_levelNum;
	public int m_index;
	/// <summary>
	/// Holds m_star0 to m_star4 in order, and SetStar treats position i as star number i+1.
	/// </summary>
	public ArrayList m_stars = new ArrayList();
	
	/// <summary>
	/// Remember the last level clicked in each mode, and SceneClick updates only the current mode's
	/// value.
	/// </summary>
	public static int m_currentMiddleIndex = 0;
	public static int m_currentMiniIndex = 0;
	public static int m_currentHugeIndex = 0;
	
	/// <summary>
	/// The columns are the button sprite, the lock flag ("1" locked, "0" open) and the star count
	/// shown as the requirement. CheckIsShow rewrites column 1, and because the tables are static,
	/// every button shares that state.
	/// </summary>
	public static string[,] m_mode0TaskItem = 
	{
		{"Level-Bg", "0", "0"},
		{"Level-Bg", "0", "4"},
		{"Level-Bg", "1", "8"},
		{"Level-Bg", "1", "12"},
		{"Level-Bg", "1", "16"},
		{"Level-Bg", "1", "20"},
		{"Level-Bg", "1", "24"},
		{"Level-Bg", "1", "28"},
		{"Level-Bg", "1", "32"},
		{"Level-Bg", "1", "36"},
		{"Level-Bg", "1", "40"},
		{"Level-Bg", "1", "44"},
		{"Level-Bg", "1", "48"},
		{"Level-Bg", "1", "52"},
		{"Level-Bg", "1", "56"},
		{"Level-Bg", "1", "60"}
	};
	
	public static string[,] m_mode1TaskItem = 
	{
		{"Level-Bg", "0", "0"},
		{"Level-Bg", "0", "4"},
		{"Level-Bg", "1", "8"},
		{"Level-Bg", "1", "12"},
		{"Level-Bg", "1", "16"},
		{"Level-Bg", "1", "20"},
		{"Level-Bg", "1", "24"},
		{"Level-Bg", "1", "28"},
		{"Level-Bg", "1", "32"},
		{"Level-Bg", "1", "36"},
		{"Level-Bg", "1", "40"},
		{"Level-Bg", "1", "44"},
		{"Level-Bg", "1", "48"},
		{"Level-Bg", "1", "52"},
		{"Level-Bg", "1", "56"},
		{"Level-Bg", "1", "60"}
	};
	
	public static string[,] m_mode2TaskItem = 
	{
		{"Level-Bg", "0", "0"},
		{"Level-Bg", "0", "4"},
		{"Level-Bg", "1", "8"},
		{"Level-Bg", "1", "12"},
		{"Level-Bg", "1", "16"},
		{"Level-Bg", "1", "20"},
		{"Level-Bg", "1", "24"},
		{"Level-Bg", "1", "28"},
		{"Level-Bg", "1", "32"},
		{"Level-Bg", "1", "36"},
		{"Level-Bg", "1", "40"},
		{"Level-Bg", "1", "44"},
		{"Level-Bg", "1", "48"},
		{"Level-Bg", "1", "52"},
		{"Level-Bg", "1", "56"},
		{"Level-Bg", "1", "60"}
	};
	
	
	/// <summary>
	/// Thresholds per level, matched by index to the task tables. Row 0 uses -1, so any star total
	/// of zero or more opens the first level.
	/// </summary>
	public static int[] m_mode0StarsStandard = {-1, 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44, 48, 52, 56, 60};
	public static int[] m_mode1StarsStandard = {-1, 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44, 48, 52, 56, 60};
	public static int[] m_mode2StarsStandard = {-1, 4, 8, 12, 16, 20, 24, 28, 32, 36, 40, 44, 48, 52, 56, 60};
	
	public static TaskButton create(Transform parentTrans, GameObject prefab, int index) {
		
		GameObject obj = (GameObject) GameObject.Instantiate(prefab);
		obj.SetActive(true);
		obj.name = "task" + index;

		obj.transform.parent = parentTrans;
		obj.transform.localScale = Vector3.one;
		
		TaskButton task = obj.GetComponent<TaskButton>();
		
		// SetStars must run after init, because SetStar walks m_stars and init is what fills it.
		task.init(index);
		task.SetStars();
		
		return task;
	} 
	
	public void init(int index) {
		
		m_index = index;
		UIEventListener.Get(m_btn).onClick = this.SceneClick;
		
		// create calls init once per new instance, so the list holds exactly these five stars.
		m_stars.Add(m_star0);
		m_stars.Add(m_star1);
		m_stars.Add(m_star2);
		m_stars.Add(m_star3);
		m_stars.Add(m_star4);
		
		UpdateButton(m_index);
	}

	public void InitLevelPromptContent() {
		if (Mode.m_currentMode == EMode.Normal) {
			// The prompt text is built around column 2 of this button's row in the current mode's
			// table.
			NGUI_Task.instance.m_levelPromptContent.GetComponent<UILabel>().text = "拥有" + m_mode0TaskItem[m_index, 2] + "颗星星，才能解锁此关卡。";
		}
		
		if (Mode.m_currentMode == EMode.Mini) {
			NGUI_Task.instance.m_levelPromptContent.GetComponent<UILabel>().text = "拥有" + m_mode1TaskItem[m_index, 2] + "颗星星，才能解锁此关卡。";
		}
		
		if (Mode.m_currentMode == EMode.Huge) {
			NGUI_Task.instance.m_levelPromptContent.GetComponent<UILabel>().text = "拥有" + m_mode2TaskItem[m_index, 2] + "颗星星，才能解锁此关卡。";
		}
	}
	
	public void SetTaskItem(string btn) {
		NGUITools.SetUIImageButtonSprite(m_btn, btn);
	}
	
	public void SetTaskTitle(string title) {
		m_num.GetComponent<UILabel>().text = title;
	}
	
	public void SetStar(int num) {
		// Zero hides the whole star group. Otherwise star i is lit when i < num, so num 3 lights
		// stars 0 to 2 and any num of 5 or more lights all five.
		if (num == 0) {
			m_starMgr.SetActive(false);
			return;
		} else {
			m_starMgr.SetActive(true);
		}
		
		for (int i= 0; i < m_stars.Count; i++) {
			GameObject obj = (GameObject) m_stars[i];
			
			if (num > i) {
				obj.GetComponent<UISprite>().spriteName = "Task-StarOn";
			} else {
				obj.GetComponent<UISprite>().spriteName = "Task-StarOff";
			}
		}
	}
	
	public void SetStars() {
		// Only one branch can match, and any other mode leaves the stars as they were.
		if(Mode.m_currentMode == EMode.Normal)
			SetStar(GameStars.instance.GetNormalSceneStars(m_index));
		
		if (Mode.m_currentMode == EMode.Mini) {
			SetStar(GameStars.instance.GetMiniSceneStars(m_index));
		}
		
		if (Mode.m_currentMode == EMode.Huge) {
			SetStar(GameStars.instance.GetHugeSceneStars(m_index));
		}
	}
	
	public static void CheckIsShow() {
		int currentStars = 0;
		
		Debug.Log("check is show" + Mode.m_currentMode);
		
		if (Mode.m_currentMode == EMode.Normal) {
			currentStars = GameStars.instance.GetNormalStars();
			for (int i = 0; i < m_mode0StarsStandard.GetLength(0); i++) {
				// Normal mode also opens a level when LevelOpen reports 1 for it, whatever the
				// star total. Mini and Huge go by stars alone.
				if (currentStars >= m_mode0StarsStandard[i] || LevelOpen.instance.Get(i) == 1) {
					m_mode0TaskItem[i, 1] = "0";
				} else {
					m_mode0TaskItem[i, 1] = "1";
				}
			}
		}
		
		if (Mode.m_currentMode == EMode.Mini) {
			currentStars = GameStars.instance.GetMiniStars();
			for (int i = 0; i < m_mode1StarsStandard.GetLength(0); i++) {
				if (currentStars >= m_mode1StarsStandard[i]) {
					m_mode1TaskItem[i, 1] = "0";
				} else {
					m_mode1TaskItem[i, 1] = "1";
				}
			}
		}
		
		if (Mode.m_currentMode == EMode.Huge) {
			currentStars = GameStars.instance.GetHugeStars();
			for (int i = 0; i < m_mode2StarsStandard.GetLength(0); i++) {
				if (currentStars >= m_mode2StarsStandard[i]) {
					m_mode2TaskItem[i, 1] = "0";
				} else {
					m_mode2TaskItem[i, 1] = "1";
				}
			}
		}
	}
	
	public void UpdateButton(int index) {
		if (Mode.m_currentMode == EMode.Normal) {
			// A locked Normal button hides the threshold title, while Mini and Huge show it. Only
			// Normal writes the level number label.
			bool locked = m_mode0TaskItem[index, 1] == "1";
			
			if (locked) {
				SetTaskItem("Level-Locked");
				m_title.SetActive(false);
				m_starMgr.SetActive(false);
			} else {
				SetTaskItem(m_mode0TaskItem[index, 0]);
				m_title.SetActive(false);
				
				// An open level shows its star group only after at least one star has been earned
				// on it.
				if (GameStars.instance.GetNormalSceneStars(m_index) == 0) {
					m_starMgr.SetActive(false);
				} else {
					m_starMgr.SetActive(true);
				}
			}
			
			m_levelNum.GetComponent<UILabel>().text = (index + 1).ToString();
		}
		
		if (Mode.m_currentMode == EMode.Mini) {
			bool locked = m_mode1TaskItem[index, 1] == "1";
			
			if (locked) {
				SetTaskItem("Level-Locked");
				m_title.SetActive(true);
				SetTaskTitle(m_mode1TaskItem[index, 2]);
				m_starMgr.SetActive(false);
			} else {
				SetTaskItem(m_mode1TaskItem[index, 0]);
				m_title.SetActive(false);
				
				if (GameStars.instance.GetMiniSceneStars(m_index) == 0) {
					m_starMgr.SetActive(false);
				} else {
					m_starMgr.SetActive(true);
				}
			}
		} 
		
		if (Mode.m_currentMode == EMode.Huge) {
			bool locked = m_mode2TaskItem[index, 1] == "1";
			
			if (locked) {
				SetTaskItem("Level-Locked");
				m_title.SetActive(true);
				SetTaskTitle(m_mode2TaskItem[index, 2]);
				m_starMgr.SetActive(false);
			} else {
				SetTaskItem(m_mode2TaskItem[index, 0]);
				m_title.SetActive(false);
				if (GameStars.instance.GetHugeSceneStars(m_index) == 0) {
					m_starMgr.SetActive(false);
				} else {
					m_starMgr.SetActive(true);
				}
			}
		}
	}
	
	public void payComplete() {

	}
	
	void SceneClick (GameObject obj) {
		
		NGUI_Sound.instance.PlaySound(SoundEnum.Button);
		
		// The locked state is read back from the displayed sprite, because "Level-Locked", which
		// UpdateButton sets for locked rows, contains "Lock".
		if (m_btn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName.Contains("Lock")) {
			InitLevelPromptContent();
			NGUI_Task.instance.m_levelPromptLevelNum = m_index;
			NGUITools.EnableButtons(NGUI_Task.instance.m_mgr, false);
			// Cleared so that GoldShop.BackBtnClick in the task screen reopens this prompt instead
			// of re-enabling the task buttons.
			GoldShop.instance.m_isFromGold = false;
			NGUI_Task.instance.m_levelPromptMgr.SetActive(true);
			return;
		}
		
		if (Mode.m_currentMode == EMode.Normal) {
			m_currentMiddleIndex = m_index;
			NGUI_Task.instance.m_currentClickLevelIndex = m_index;
		} else if (Mode.m_currentMode == EMode.Mini) {
			// Levels are numbered across all modes: Mini follows the 16 Normal rows and Huge
			// follows both. So Mini button 3 loads level 19 and Huge button 3 loads level 35.
			NGUI_Task.instance.m_currentClickLevelIndex = m_index + m_mode0TaskItem.GetLength(0);
			m_currentMiniIndex = m_index;
		} else if (Mode.m_currentMode == EMode.Huge) {
			NGUI_Task.instance.m_currentClickLevelIndex = m_index + m_mode0TaskItem.GetLength(0) + m_mode1TaskItem.GetLength(0);
			m_currentHugeIndex = m_index;
		}
		
		NGUI_Task.instance.HideTween();
		
		GameScene.LoadLevel(NGUI_Task.instance.m_currentClickLevelIndex);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
