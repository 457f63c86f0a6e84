/*
 * Builds and drives one entry of the mode selection list: normal, mini or huge excavator. create
 * instantiates a prefab and calls Init, which picks localized sprite names from the row for the
 * index, checks ownership through ExcavatorOwn, reads the star count and wires click handlers.
 * Clicks store the chosen mode in the static m_currentMode, which Way reads later, then either
 * load a trial scene or move the task boards. payComplete marks the excavator owned and redraws
 * the entry as unlocked.
 */
using UnityEngine;

public class Mode : MonoBehaviour
{
    public GameObject m_modeItem;
    public GameObject m_excavatorBtn;
    public GameObject m_starBg;
    public GameObject m_starNum;
    public GameObject m_waiting;
    public GameObject m_name;
    public GameObject m_trialBtn;
    /// <summary>
    /// Shared by all entries; set on click so Way.SetItems and Way.OnClick see the chosen mode.
    /// </summary>
    public static EMode m_currentMode = EMode.Normal;
    public static EMode[] m_modeConfig = new EMode[] { EMode.Normal, EMode.Mini, EMode.Huge };
    /// <summary>
    /// Rows follow the mode index; the columns are the excavator button sprite, the trial button
    /// sprite and the title sprite.
    /// </summary>
    public static string[,] m_modeItemCN = new string[3, 3] 
    {{"Excavator-Normal0", "Trial-CN", "Normal-Title-CN"}, {"Excavator-Mini0", "Trial-CN", "Mini-Title-CN"}, {"Excavator-Huge0", "Trial-CN", "Giant-Title-CN"}};
    public static string[,] m_modeItemEN = new string[3, 3]
    { { "Excavator-Normal0", "Trial-EN", "Normal-Title-EN" }, { "Excavator-Mini0", "Trial-EN", "Mini-Title-EN" }, { "Excavator-Huge0", "Trial-EN", "Giant-Title-EN" } };
    public int m_index;
    public EMode m_mode;
    /// <summary>
    /// Trial scene for each mode index, loaded by TrialClick.
    /// </summary>
    public static string[] m_trialSceneName = new string[] { string.Empty, "level00mini", "level00big" };
    public static Mode create(Transform parentTrans, GameObject prefab, int index)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.SetActive(true);
        obj.name = " mode " + index;
        obj.transform.parent = parentTrans;
        obj.transform.localScale = new Vector3(1, 1, 1);
        Mode mode = obj.GetComponent<Mode>();
        mode.Init(index);
        return mode;
    }
    public void Init(int index)
    {
        m_index = index;        
        
       

        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
            // An ownership value of 0 means locked, which shows the locked excavator sprite and
            // the trial button.
            SetTaskItem(m_modeItemCN[index, 0], m_modeItemCN[index, 1], m_modeItemCN[index, 2], MonoSingleton<ExcavatorOwn>.instance.GetExcavator(index) == 0);
        }
        else if(GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            SetTaskItem(m_modeItemEN[index, 0], m_modeItemEN[index, 1], m_modeItemEN[index, 2], MonoSingleton<ExcavatorOwn>.instance.GetExcavator(index) == 0);
        }
        SetMode(index);
        SetStarNum(index);
        // InitWaiting runs last, so for every index it leaves the trial button inactive even when
        // SetTaskItem just turned it on.
        InitWaiting();
        UIEventListener.Get(m_trialBtn).onClick = TrialClick;
        UIEventListener.Get(m_excavatorBtn).onClick = ExcavatorClick;
    }

    public void InitWaiting()
    {
        // Every entry after the first is shown as waiting: stars and trial are hidden, and the
        // excavator collider is disabled so it takes no clicks.
        if (m_index > 0)
        {
            m_starBg.SetActive(false);
            m_trialBtn.SetActive(false);
            m_waiting.SetActive(true);
            m_excavatorBtn.transform.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            m_starBg.SetActive(true);
            m_trialBtn.SetActive(false);
            m_waiting.SetActive(false);
        }
    }

    public void SetStarNum(int index)
    {
        switch (index)
        {
            case 0: m_starNum.GetComponent<UILabel>().text = MonoSingleton<GameStars>.instance.GetNormalStars().ToString(); break;
            case 1: m_starNum.GetComponent<UILabel>().text = MonoSingleton<GameStars>.instance.GetMiniStars().ToString(); break;
            case 2: m_starNum.GetComponent<UILabel>().text = MonoSingleton<GameStars>.instance.GetHugeStars().ToString(); break;
            default: break;
        }
    }
    public void TrialClick(GameObject obj)
    {
        // Mode, game mode, UI state and index are all set in static fields before the scene load
        // starts.
        m_currentMode = m_mode;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        Debug.Log(" trial " + m_currentMode);
        GameConfig.m_gameMode = EGameMode.Trial;
        NGUI_GameState.m_gameState = NGUI_EGameState.Cruise;
        GameConfig.m_currentIndex = m_index;
        GameScene.LoadLevel(m_trialSceneName[m_index]);
    }
    public void SetMode(int index)
    {
        m_mode = m_modeConfig[index];
    }

    public void SetTaskItem(string excavator, string trial, string title, bool isLock)
    {
        if (isLock)
        {
            NGUITools.SetUIImageButtonSprite(m_excavatorBtn, excavator + "-Lock");
            m_trialBtn.SetActive(true);
            NGUITools.SetUIImageButtonSprite(m_trialBtn, trial);            
        }
        else
        {
            // With no trial button, the star background moves 45 units right, so an x of 100
            // becomes 145.
            m_starBg.transform.localPosition = new Vector3(m_starBg.transform.localPosition.x + 45,
            m_starBg.transform.localPosition.y, m_starBg.transform.localPosition.z);
            m_trialBtn.SetActive(false);
            NGUITools.SetUIImageButtonSprite(m_excavatorBtn, excavator);

        }
        // MakePixelPerfect resizes the title to the new sprite's native size.
        m_name.GetComponent<UISprite>().spriteName = title;
        m_name.GetComponent<UISprite>().MakePixelPerfect();
    }

    public void ExcavatorClick(GameObject obj)
    {
        // Entries past the first are waiting and ignore clicks, which matches their disabled
        // collider.
        if (m_index > 0)
        {
            return;
        }
        m_currentMode = m_mode;
        GameConfig.m_gameMode = EGameMode.Normal;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        Debug.Log(" choose mode " + m_currentMode);
        // The lock state is read from the sprite name currently shown, not from ExcavatorOwn; a
        // locked entry only updates the mode and task state.
        if (m_excavatorBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName.Contains("Lock"))
        { }
        else
        {
            MonoSingleton<NGUI_Task>.instance.PlayTaskBoardMgrTween();
            MonoSingleton<NGUI_Task>.instance.SetTaskItem();
            MonoSingleton<NGUI_Task>.instance.PlayModeBoardMgrTweenBack();
        }
        NGUI_Task.m_currentTask = ETask.Task;
            
    }

    public void payComplete()
    {
        Debug.Log(" you have payed ");
        // Records ownership value 1; Init treats only 0 as locked.
        MonoSingleton<ExcavatorOwn>.instance.SetExcavator(m_index, 1);
        NGUITools.SetUIImageButtonSprite(m_excavatorBtn, m_modeItemCN[m_index, 0]);
        // Same 45-unit star shift as the unlocked branch of SetTaskItem, since the trial button is
        // hidden next.
        m_starBg.transform.localPosition = new Vector3(m_starBg.transform.localPosition.x + 45,
            m_starBg.transform.localPosition.y, m_starBg.transform.localPosition.z);
        m_trialBtn.SetActive(false);
        MonoSingleton<NGUI_Task>.instance.SetWayItems();
        
    }
}
