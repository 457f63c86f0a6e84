/*
 * Defines each level's task list and handles task completion. GetTask builds the list for the
 * level index in GameConfig.m_currentIndex. CompleteTask is called with a task's position on the
 * task board and records it in GameUI_Finish's completed table. Once every board entry is
 * recorded, CompleteTask schedules CalStars by name after a per-level delay. CalStars records the
 * finished level, turns the level time into gold and a 1-to-5 star count, shows the finish panel
 * and checks the 80-star prestige.
 */
using UnityEngine;
using System.Collections;

public class GameTask : MonoSingleton<GameTask>
{
    /// <summary>
    /// Gold earned by the last CalStars run, derived from the level time through GoldConfig.
    /// </summary>
    private int m_getGoldNum;
    public GameTask()
    {
    }

    /// <summary>
    /// Returns a new list holding one TaskData for each index from 0 to 15. Each case sets m_num to
    /// 0 and only the fields its category uses: m_point at the origin for MoveToSpecifyPoint, and
    /// m_amount 0.5 for WaTuHowMuch and FillCar. Every other field keeps the -1 from
    /// TaskData.Clear.
    /// </summary>
    public ArrayList GetTask()
    {
        ArrayList arrTask = new ArrayList();

        switch (GameConfig.m_currentIndex)
        {
            case 0:
                {
                    TaskData taskData0 = new TaskData();
                    taskData0.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData0.m_point = new Vector3(0, 0, 0);
                    taskData0.m_num = 0;
                    arrTask.Add(taskData0);
                }
                break;
            case 1:
                {
                    TaskData taskData1 = new TaskData();
                    taskData1.m_category = TaskCategory.WaTuHowMuch;
                    taskData1.m_amount = 0.5f;
                    taskData1.m_num = 0;
                    arrTask.Add(taskData1);
                }
                break;
            case 2:
                {
                    TaskData taskData2 = new TaskData();
                    taskData2.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData2.m_point = new Vector3(0, 0, 0);
                    taskData2.m_num = 0;
                    arrTask.Add(taskData2);
                }
                break;
            case 3:
                {
                    TaskData taskData3 = new TaskData();
                    taskData3.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData3.m_point = new Vector3(0, 0, 0);
                    taskData3.m_num = 0;
                    arrTask.Add(taskData3);
                }
                break;
            case 4:
                {
                    TaskData taskData4 = new TaskData();
                    taskData4.m_category = TaskCategory.FillCar;
                    taskData4.m_amount = 0.5f;
                    taskData4.m_num = 0;
                    arrTask.Add(taskData4);
                }
                break;
            case 5:
                {
                    TaskData taskData5 = new TaskData();
                    taskData5.m_category = TaskCategory.FillCar;
                    taskData5.m_amount = 0.5f;
                    taskData5.m_num = 0;
                    arrTask.Add(taskData5);
                }
                break;
            case 6:
                {
                    TaskData taskData6 = new TaskData();
                    taskData6.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData6.m_point = new Vector3(0, 0, 0);
                    taskData6.m_num = 0;
                    arrTask.Add(taskData6);
                }
                break;
            case 7:
                {
                    TaskData taskData7 = new TaskData();
                    taskData7.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData7.m_point = new Vector3(0, 0, 0);
                    taskData7.m_num = 0;
                    arrTask.Add(taskData7);
                }
                break;
            case 8:
                {
                    TaskData taskData8 = new TaskData();
                    // ConnectTwoPool, GetALLObjectsInPool and FindWaterSource tasks carry only the
                    // category and m_num, with no point or amount.
                    taskData8.m_category = TaskCategory.ConnectTwoPool;
                    taskData8.m_num = 0;
                    arrTask.Add(taskData8);
                }
                break;
            case 9:
                {
                    TaskData taskData9 = new TaskData();
                    taskData9.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData9.m_point = new Vector3(0, 0, 0);
                    taskData9.m_num = 0;
                    arrTask.Add(taskData9);
                }
                break;
            case 10:
                {
                    TaskData taskData10 = new TaskData();
                    taskData10.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData10.m_point = new Vector3(0, 0, 0);
                    taskData10.m_num = 0;
                    arrTask.Add(taskData10);
                }
                break;
            case 11:
                {
                    TaskData taskData11 = new TaskData();
                    taskData11.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData11.m_point = new Vector3(0, 0, 0);
                    taskData11.m_num = 0;
                    arrTask.Add(taskData11);
                }
                break;
            case 12:
                {
                    TaskData taskData12 = new TaskData();
                    taskData12.m_category = TaskCategory.GetALLObjectsInPool;
                    taskData12.m_num = 0;
                    arrTask.Add(taskData12);
                }
                break;
            case 13:
                {
                    TaskData taskData13 = new TaskData();
                    taskData13.m_category = TaskCategory.FindWaterSource;
                    taskData13.m_num = 0;
                    arrTask.Add(taskData13);
                }
                break;
            case 14:
                {
                    TaskData taskData14 = new TaskData();
                    taskData14.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData14.m_point = new Vector3(0, 0, 0);
                    taskData14.m_num = 0;
                    arrTask.Add(taskData14);
                }
                break;
            case 15:
                {
                    TaskData taskData15 = new TaskData();
                    taskData15.m_category = TaskCategory.MoveToSpecifyPoint;
                    taskData15.m_point = new Vector3(0, 0, 0);
                    taskData15.m_num = 0;
                    arrTask.Add(taskData15);
                }
                break;
            // Any other index ends here, so the caller gets an empty list rather than null.
            default:
                break;
        }

        return arrTask;
    }

    /// <summary>
    /// num is the finished task's index in the board's m_arrTaskItem list. The Finish state and the
    /// finish sound happen on every call, before num is range-checked, so they also happen for an
    /// index past the end or for a task already completed.
    /// </summary>
    public void CompleteTask(int num)
    {
        float percent = 0.0f;

        NGUI_GameState.m_gameState = NGUI_EGameState.Finish;

        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Finish);

        // Range check: with 3 board items, num 3 needs a Count of 4 and returns here, while num 2
        // passes.
        if (MonoSingleton<GameUI_TaskBoard>.instance.m_arrTaskItem.Count < (num + 1))
            return;

        // m_completedTask maps a task index to a bool. A first completion adds the index as true.
        // An index already stored as true means the task was handled before, so the method returns
        // without rechecking the board.
        if ((GameObject)MonoSingleton<GameUI_TaskBoard>.instance.m_arrTaskItem[num] != null)
        {
            if (MonoSingleton<GameUI_Finish>.instance.m_completedTask.Contains(num) == false)
                MonoSingleton<GameUI_Finish>.instance.m_completedTask.Add(num, true);
            else if ((bool)MonoSingleton<GameUI_Finish>.instance.m_completedTask[num] == true)
                return;

            ((GameObject)MonoSingleton<GameUI_TaskBoard>.instance.m_arrTaskItem[num]).GetComponent<GameUI_TaskItem>().m_content.GetComponent<UILabel>().color = new Color(255.0f, 255.0f, 0.0f);
        }

        // If the board entry at num is null, nothing is recorded for it, but the check below still
        // runs. The level counts as incomplete if any board index is missing from the table or is
        // stored as false.
        bool isCompleteAllTask = true;

        for (int i = 0; i < MonoSingleton<GameUI_TaskBoard>.instance.m_arrTaskItem.Count; ++i)
        {
            if (MonoSingleton<GameUI_Finish>.instance.m_completedTask.Contains(i) == false || 
                (bool)MonoSingleton<GameUI_Finish>.instance.m_completedTask[i] == false)
            {
                isCompleteAllTask = false;
            }
        }

        if (isCompleteAllTask == true)
		{
            MonoSingleton<GameUI_MainUI>.instance.HideButtons();

            // CalStars is scheduled by name through Invoke, so renaming it would stop it from
            // being called. In Normal mode the delay is 5 seconds for levels 4, 5 and 8 and 3
            // seconds for the others.
            if (Mode.m_currentMode == EMode.Normal)
            {
                switch (GameConfig.m_currentIndex)
                {
                    case 0:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 1:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 2:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 3:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 4:
                        Invoke("CalStars", 5.0f);
                        break;
                    case 5:
                        Invoke("CalStars", 5.0f);
                        break;
                    case 6:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 7:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 8:
                        Invoke("CalStars", 5.0f);
                        break;
                    case 9:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 10:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 11:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 12:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 14:
                        Invoke("CalStars", 3.0f);
                        break;
                    case 15:
                        Invoke("CalStars", 3.0f);
                        break;
                    // Level 13 schedules no CalStars here. It starts the rise on the Pool
                    // component of the root object named Pool, and only if that object is found.
                    case 13:
                        {
                            GameObject poolObj = GameObject.Find("/Pool");
                            if (poolObj)
                            {
                                poolObj.GetComponent<Pool>().BeginRise();
                            }
                        }

                        break;
                    default:
                        break;
                }   
            }
            else if (Mode.m_currentMode == EMode.Mini)
            {
                // Mini and Huge modes use the same 3-second delay whatever the level index.
                Invoke("CalStars", 3.0f);
            }
            else if (Mode.m_currentMode == EMode.Huge)
            {
                Invoke("CalStars", 3.0f);
            }
		}
    }

    /// <summary>
    /// Records the finished level, calls the setters of the per-level counters and shows the finish
    /// panel. Stars come from m_currentSceneTime compared against thresholds. Each threshold is the
    /// level's StarConfig value in column 0 times a factor from columns 1 to 4, and a longer time
    /// earns fewer stars.
    /// </summary>
    public void CalStars()
    {
        int starNum = 0;

        NGUI_GameState.m_gameState = NGUI_EGameState.Finish;

        CompleteSceneNum.SetCompleteSceneNum(CompleteSceneNum.GetCompleteSceneNum() + 1);
        CompleteSceneNum.SetCompleteScene(GameConfig.m_currentIndex);
        MonoSingleton<SceneTime>.instance.SetSceneTime();
        MonoSingleton<MoveDistance>.instance.SetMoveDistance();
        MonoSingleton<WaTuAmount>.instance.SetAmount();

        // Gold depends only on the level time, read after SetSceneTime, SetMoveDistance and
        // SetAmount have run.
        m_getGoldNum = GoldConfig.GetGoldNum(MonoSingleton<SceneTime>.instance.m_currentSceneTime);

        // When the factors fall from column 1 to column 4, exactly one band matches. With a base
        // of 60 and factors 2, 1.5, 1.2 and 1 the thresholds are 120, 90, 72 and 60. A time of 80
        // is under 90 and at least 72, so it gets 3 stars. Exactly 90 gets 2, and anything under
        // 60 gets 5. Each band passes as many true flags to ShowFinish as stars earned.
        if (MonoSingleton<SceneTime>.instance.m_currentSceneTime >= StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 1])
        {
            starNum = 1;
            MonoSingleton<GameUI_Finish>.instance.ShowFinish(true, false, false, false, false, m_getGoldNum, starNum);
        }

        if (MonoSingleton<SceneTime>.instance.m_currentSceneTime >= StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 2] &&
            MonoSingleton<SceneTime>.instance.m_currentSceneTime < StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 1])
        {
            starNum = 2;
            MonoSingleton<GameUI_Finish>.instance.ShowFinish(true, true, false, false, false, m_getGoldNum, starNum);
        }

        if (MonoSingleton<SceneTime>.instance.m_currentSceneTime >= StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 3] &&
            MonoSingleton<SceneTime>.instance.m_currentSceneTime < StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 2])
        {
            starNum = 3;
            MonoSingleton<GameUI_Finish>.instance.ShowFinish(true, true, true, false, false, m_getGoldNum, starNum);
        }

        if (MonoSingleton<SceneTime>.instance.m_currentSceneTime >= StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 4] &&
            MonoSingleton<SceneTime>.instance.m_currentSceneTime < StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 3])
        {
            starNum = 4;
            MonoSingleton<GameUI_Finish>.instance.ShowFinish(true, true, true, true, false, m_getGoldNum, starNum);
        }

        if (MonoSingleton<SceneTime>.instance.m_currentSceneTime < StarConfig.m_starConfig[GameConfig.m_currentIndex, 0] * StarConfig.m_starConfig[GameConfig.m_currentIndex, 4])
        {
            starNum = 5;
            MonoSingleton<GameUI_Finish>.instance.ShowFinish(true, true, true, true, true, m_getGoldNum, starNum);
        }

        // prestige
        if (MonoSingleton<GameStars>.instance.IsGet80Stars())
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.GetStars80, EPrestige.Stars80);
        }
        else
        {
            GameCenter.instance.submitAchievement(MonoSingleton<GameStars>.instance.GetAllStars(), 80.0f, EPrestige.Stars80);
        }
    }

    public void OnGUI()
    { 
    }

    void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
