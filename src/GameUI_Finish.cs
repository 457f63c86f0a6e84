/*
 * Level-complete results panel. GameUI's Start calls SetFinishPage, which briefly activates the
 * panel to place and wire its buttons, and this object's Start fills the two star lists and finds
 * the Controllers object. ShowFinish saves the star count for the current mode and logs the
 * finish. It then turns the five flags into the number of earned stars, reveals them one by one
 * through name-based Invoke chains, adds the gold reward, hides the controls, checks completion
 * milestones and shows the panel. Next, Again and OK then load the following level, the same level
 * or the main scene.
 */
using UnityEngine;
using System.Collections;

public class GameUI_Finish : MonoSingleton<GameUI_Finish>
{
    public GameObject m_finishMgr;
    public GameObject m_finishTitle;
    public GameObject m_finishStars;
    public GameObject m_finishStar0;
    public GameObject m_finishStar00;
    public GameObject m_finishStar1;
    public GameObject m_finishStar11;
    public GameObject m_finishStar2;
    public GameObject m_finishStar22;
    public GameObject m_finishStar3;
    public GameObject m_finishStar33;
    public GameObject m_finishStar4;
    public GameObject m_finishStar44;
    public GameObject m_finishOK;
    public GameObject m_finishNext;
    public GameObject m_finishAgain;
    public GameObject m_share;
    public GameObject m_comment;
    public GameObject m_finishScoreLabel;
    public GameObject m_timeMgr;
    public GameObject m_timeIcon;
    public GameObject m_timeLabel;
    /// <summary>
    /// Overwritten in Start by the object named Controllers; GameUI_Collider and GameUI_Fail also
    /// send ShowControls and HideControls through it.
    /// </summary>
    public GameObject m_controller; 
    public GameObject m_goldLabel;
    /// <summary>
    /// Parallel lists filled in Start: position i holds upper star i here and its paired lower star
    /// in m_downStars (0 with 00, 1 with 11 and so on).
    /// </summary>
    public ArrayList m_upStars = new ArrayList();
    public ArrayList m_downStars = new ArrayList();
    public Hashtable m_completedTask = new Hashtable();

    public void SetTime()
    {
        m_timeLabel.GetComponent<UILabel>().text = MonoSingleton<GameUI_MainUI>.instance.m_timeLabel.GetComponent<UILabel>().text;
    }
    public void InitEN()
    {
        m_finishTitle.GetComponent<UISprite>().spriteName = "Over-EN";
        m_finishTitle.GetComponent<UISprite>().MakePixelPerfect();
        NGUITools.SetUIImageButtonSprite(m_finishNext, "GameResult-NextEN");
        NGUITools.SetUIImageButtonSprite(m_finishOK, "OK-EN");
    }
    public void SetFinishPage()
    {        
        // Active only while SetBtnPos runs and the handlers are wired, then hidden until
        // ShowFinish.
        m_finishMgr.SetActive(true);
        SetBtnPos();
        UIEventListener.Get(m_finishOK).onClick = FinishOKClick;
        UIEventListener.Get(m_finishNext).onClick = NextBtnClick;
        UIEventListener.Get(m_finishAgain).onClick = AgainBtnClick;
        UIEventListener.Get(m_share).onClick = onClickShare;
        UIEventListener.Get(m_comment).onClick = onClickComment;
        m_finishMgr.SetActive(false);
    }
    public void AgainBtnClick(GameObject obj)
    {
        Time.timeScale = 1;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        MonoSingleton<SceneTime>.instance.Reset();
        //关卡上下岸语音
        MonoSingleton<NGUI_Sound>.instance.StopSound();
        // Reloads by build index; unlike NextBtnClick, this leaves the TaskButton indices and game
        // state as they are.
        GameScene.LoadLevel(GameConfig.m_currentIndex);
    }
    public void NextBtnClick(GameObject obj)
    {
        NGUI_GameState.m_gameState = NGUI_EGameState.Cruise;
        Time.timeScale = 1;
        
        MonoSingleton<SceneTime>.instance.Reset();
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);

        if (Mode.m_currentMode == EMode.Normal) {
            // Wraps the selected task slot at 8 for Normal and at 4 for Mini and Huge, e.g. middle
            // index 7 becomes 0.
            TaskButton.m_currentMiddleIndex = (TaskButton.m_currentMiddleIndex + 1) % 8;
        }
        else if (Mode.m_currentMode == EMode.Mini) {
            TaskButton.m_currentMiniIndex = (TaskButton.m_currentMiniIndex + 1) % 4;
        }
        else if (Mode.m_currentMode == EMode.Huge) {
            TaskButton.m_currentHugeIndex = (TaskButton.m_currentHugeIndex + 1) % 4;
        }

        //关卡上下岸语音
        MonoSingleton<NGUI_Sound>.instance.StopSound();
        // SetFinishNext hides this button at index 15 in every mode, so from that index this load
        // is not reached.
        GameScene.LoadLevel(GameConfig.m_currentIndex + 1);        
    }
    public void FinishOKClick(GameObject obj)
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        HideFinish();

        MonoSingleton<SceneTime>.instance.Reset();
        NGUI_GameState.m_gameState = NGUI_EGameState.Task;
        MonoSingleton<NGUI_Sound>.instance.StopSound();
        GameScene.LoadLevel(GameScene.m_mainScene);
    }
    public void onClickShare(GameObject obj)
    {
        UMengSocial.instance.openShare("");
    }
    public void onClickComment(GameObject obj)
    {
        PopUpRate.instance.openRateLink();
    }
    public int PosToNum(bool pos1, bool pos2, bool pos3, bool pos4, bool pos5)
    {
        int num = 0;
        if (pos1) num++;
        if (pos2) num++;
        if (pos3) num++;
        if (pos4) num++;
        if (pos5) num++;
        return num;
    }
	public void ShowFinish (bool pos1,bool pos2,bool pos3,bool pos4,bool pos5,int goldNum,int starNum) {
        //星星数量
        if (Mode.m_currentMode == EMode.Normal) {
            MonoSingleton<GameStars>.instance.SetMiddleSceneStars(GameConfig.m_currentIndex,starNum);
        }
        if (Mode.m_currentMode == EMode.Mini) {
            MonoSingleton<GameStars>.instance.SetMiniSceneStars(GameConfig.m_currentIndex,starNum);
        }
        if (Mode.m_currentMode == EMode.Huge) {
            MonoSingleton<GameStars>.instance.SetHugeSceneStars(GameConfig.m_currentIndex,starNum);
        }

		// Level numbers are logged 1-based.
		UMengMobclick.instance.GameAnalytics_FinishLevel(GameConfig.m_currentIndex+1);

		UMengMobclick.instance.GameAnalytics_Bonus(goldNum,1);

        int num = PosToNum(pos1, pos2, pos3, pos4, pos5);
        NGUI_GameState.m_gameState = NGUI_EGameState.Finish;
        // Re-evaluates Next against the current index and task table at the moment the level is
        // finished.
        SetFinishNext();
        MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr.SetActive(false);
        // SetFinishStars must run first: it hides the earned stars so StarsTween can reveal them,
        // and shows the unearned ones as off.
        SetFinishStars(num);
        StarsTween(num);
        SetFinishTotalTime();
        MonoSingleton<GameUI>.instance.m_background.SetActive(true);
        SetGoldNum(goldNum);        
        SetTime();
        AddGold(goldNum);
        m_controller.SendMessage("HideControls");
        CheckCompleteSceneNum();
        m_finishMgr.SetActive(true);
        Invoke("ShowTween", 0f);
	}
	public void AddGold(int goldNum) {
        // Adds the reward to the stored gold total but shows only the reward, e.g. a total of 1200
        // with goldNum 50 becomes 1250 and the label reads 50.
        MonoSingleton<GoldNum>.instance.SetGoldNum(MonoSingleton<GoldNum>.instance.GetGoldNum() + goldNum);
        m_goldLabel.GetComponent<UILabel>().text = goldNum.ToString();
    }
    public void SetScore(int score) { 
        m_finishScoreLabel.GetComponent<UILabel>().text = score.ToString();    
    }
    /// <summary>
    /// Star0Tween to Star4Tween are reached only by name through Invoke in StarsTween, so renaming
    /// them stops the star animation; each plays the star sound, shows its upper star and brings in
    /// the paired lower star 0.3 s later.
    /// </summary>
    public void Star0Tween()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Star);
        m_finishStar0.SetActive(true);
        m_finishStar0.GetComponent<UIPlayTween>().Play(true);
        Invoke("Star00Tween", 0.3f);
    }
    public void Star00Tween()
    {
        m_finishStar00.SetActive(true);
        m_finishStar00.GetComponent<UIPlayTween>().Play(true);
    }
    public void Star1Tween()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Star);
        m_finishStar1.SetActive(true);
        m_finishStar1.GetComponent<UIPlayTween>().Play(true);
        Invoke("Star11Tween", 0.3f);
    }
    public void Star11Tween()
    {
        m_finishStar11.SetActive(true);
        m_finishStar11.GetComponent<UIPlayTween>().Play(true);
    }
    public void Star2Tween()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Star);
        m_finishStar2.SetActive(true);
        m_finishStar2.GetComponent<UIPlayTween>().Play(true);
        Invoke("Star22Tween", 0.3f);
    }
    public void Star22Tween()
    {
        m_finishStar22.SetActive(true);
        m_finishStar22.GetComponent<UIPlayTween>().Play(true);
    }
    public void Star3Tween()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Star);
        m_finishStar3.SetActive(true);
        m_finishStar3.GetComponent<UIPlayTween>().Play(true);
        Invoke("Star33Tween", 0.3f);
    }
    public void Star33Tween()
    {
        m_finishStar33.SetActive(true);
        m_finishStar33.GetComponent<UIPlayTween>().Play(true);
    }
    public void Star4Tween()
    {
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Star);
        m_finishStar4.SetActive(true);
        m_finishStar4.GetComponent<UIPlayTween>().Play(true);
        Invoke("Star44Tween", 0.3f);
    }
    public void Star44Tween()
    {
        m_finishStar44.SetActive(true);
        m_finishStar44.GetComponent<UIPlayTween>().Play(true);
    }

    public void StarsTween(int num)
    {
        for (int i = 0; i < m_upStars.Count; i++)
        {
            if (i < num)
            {
                string strInvoke = "Star"+i.ToString()+"Tween";
                // Staggers stars by 0.3 s: with num 3, Star0Tween fires at 0 s, Star1Tween at 0.3
                // s, Star2Tween at 0.6 s and the last lower star at 0.9 s. The bound is
                // m_upStars.Count, so a num above 5 shows five stars, and nothing plays if Start
                // has not filled the list.
                Invoke(strInvoke, i * 0.3f);                
            }
        }
    }
    void OnGUI()
    {
        
    }
    public void CheckCompleteSceneNum()
    {        
        // Milestones match only exact counts, so prestige is granted on the finish that reaches 5,
        // 10, 20, 50 or 100 completed scenes; a count of 7 grants none.
        int num = CompleteSceneNum.GetCompleteSceneNum();
        if (num == 5)
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteScene, EPrestige.Complete5);
        }
        if (num == 10)
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteScene, EPrestige.Complete10);
        }
        if (num == 20)
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteScene, EPrestige.Complete20);
        }
        if (num == 50)
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteScene, EPrestige.Complete50);
        }
        if (num == 100)
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteScene, EPrestige.Complete100);
        }
        if (CompleteSceneNum.IsCompleteAllScenes())
        {
            MonoSingleton<GamePrestige>.instance.CompletePrestige(PrestigeCategory.CompleteSceneAll, EPrestige.CompleteAll);
        }
        // Achievement progress for every threshold is submitted on each finish, whatever the
        // count.
        GameCenter.instance.submitAchievement(num, 5f, EPrestige.Complete5);
        GameCenter.instance.submitAchievement(num, 10f, EPrestige.Complete10);
        GameCenter.instance.submitAchievement(num, 20f, EPrestige.Complete20);
        GameCenter.instance.submitAchievement(num, 50f, EPrestige.Complete50);
        GameCenter.instance.submitAchievement(num, 100f, EPrestige.Complete100);
    }
    public void HideFinish()
    {
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        // Re-enables the main HUD's buttons; ShowFinish had deactivated the HUD object itself.
        NGUITools.EnableButtons(MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr, true);
        HideTween();
    }
    public void ShowTween()
    {
        m_finishTitle.GetComponent<UIPlayTween>().Play(true);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(true);
    }
    public void HideTween()
    {
        m_finishTitle.GetComponent<UIPlayTween>().Play(false);
        MonoSingleton<GameUI>.instance.m_background.GetComponent<UIPlayTween>().Play(false);
        // Invoke uses scaled time, so FinishInactive runs only while timeScale is above 0.
        Invoke("FinishInactive", 0.5f);
    }
    public void FinishActive()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// GameUI's Start also calls this directly to hide the panel when the scene starts.
    /// </summary>
    public void FinishInactive()
    {        
        m_finishMgr.SetActive(false);
    }
    public void SetFinishTotalTime()
    {
    }
    public void SetGoldNum(int num)
    {
    }
    public void SetFinishStars(int num)
    {
        // For earned stars (i < num) the sprite is set to on but both stars are hidden for
        // StarsTween to reveal; the rest show the off sprite at once. E.g. num 2 hides stars 0 and
        // 1 and shows 2 to 4 as off. m_downStars must be at least as long as m_upStars.
        for (int i = 0; i < m_upStars.Count; i++)
        {
            GameObject starUp = (GameObject)m_upStars[i];
            GameObject star = (GameObject)m_downStars[i];
            if (i < num)
            {
                starUp.GetComponent<UISprite>().spriteName = "Task-StarOn";
                star.GetComponent<UISprite>().spriteName = "Task-StarOn";
                starUp.SetActive(false);
                star.SetActive(false);
            }
            else
            {
                starUp.GetComponent<UISprite>().spriteName = "Task-StarOff";
                star.GetComponent<UISprite>().spriteName = "Task-StarOff";
                starUp.SetActive(true);
                star.SetActive(true);
            }
        }
    }
    void Awake()
    {
        base.Awake();
    }   
    /// <summary>
    /// Left buttons are placed from the board's left edge and share and comment from its right
    /// edge, so they follow m_backgroundWidth.
    /// </summary>
    public void SetBtnPos()
    {
        // With m_backgroundWidth 1136 (half 568): OK sits at −568 + 160 = −408, Again at −208,
        // Next at −8, share at 368 and comment at 468.
        m_finishOK.transform.localPosition = new Vector3(-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            + 200 - 40, m_finishOK.transform.localPosition.y, m_finishOK.transform.localPosition.z);
        m_finishAgain.transform.localPosition = new Vector3(-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            + 400 - 40, m_finishAgain.transform.localPosition.y, m_finishAgain.transform.localPosition.z);
        m_finishNext.transform.localPosition = new Vector3(-MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            + 400 + 160, m_finishNext.transform.localPosition.y, m_finishNext.transform.localPosition.z);
        m_share.transform.localPosition = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            - 200, m_share.transform.localPosition.y, m_share.transform.localPosition.z);
        m_comment.transform.localPosition = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth / 2
            - 100, m_comment.transform.localPosition.y, m_comment.transform.localPosition.z);
        SetFinishNext();
    }
    public void SetFinishNext()
    {
        TaskButton.CheckIsShow();
        if (Mode.m_currentMode == EMode.Normal)
        {
            // Normal hides Next at index 15, or when column 1 of the task row after the current
            // one is "1"; || short-circuits, so row index + 1 is not read at 15.
            if (GameConfig.m_currentIndex == 15 || TaskButton.m_mode0TaskItem[GameConfig.m_currentIndex + 1, 1].Equals("1"))
            {
                m_finishNext.SetActive(false);
            }
            else
            {
                m_finishNext.SetActive(true);
            }
        }
        else if (Mode.m_currentMode == EMode.Mini)
        {
            // Mini and Huge only hide Next at index 15 and never switch it back on here.
            if (GameConfig.m_currentIndex == 15)
            {
                m_finishNext.SetActive(false);
            }
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            if (GameConfig.m_currentIndex == 15)
            {
                m_finishNext.SetActive(false);
            }
        }
    }
	void Start () {
        base.Start();
        // Order matters: list position i must match the number in the Star tween method names, and
        // SetFinishStars pairs the two lists by position.
        m_upStars.Add(m_finishStar0);
        m_upStars.Add(m_finishStar1);
        m_upStars.Add(m_finishStar2);
        m_upStars.Add(m_finishStar3);
        m_upStars.Add(m_finishStar4);
        m_downStars.Add(m_finishStar00);
        m_downStars.Add(m_finishStar11);
        m_downStars.Add(m_finishStar22);
        m_downStars.Add(m_finishStar33);
        m_downStars.Add(m_finishStar44);
        // Replaces the inspector value; GameObject.Find returns only an active object with that
        // name, and null if there is none.
        m_controller = GameObject.Find("Controllers");
	}
    void Update()
    {

    }
}
