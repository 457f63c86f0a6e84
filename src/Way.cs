/*
 * Builds and drives one route choice (normal, fun or kid) shown after a mode is picked. create
 * instantiates the prefab, and Init maps the index to an EWay, then chooses an open or locked
 * sprite from the Ways unlock flag for the pair of Mode.m_currentMode and this way. Clicking a
 * locked route starts a payment; clicking an open one stores the route and moves to the task
 * board. payComplete shows the open sprite and saves the unlock.
 */
using UnityEngine;

public class Way : MonoBehaviour
{

    public GameObject m_wayBtn;
    public static EWay m_currentWay = EWay.Normal;
    public EWay[] m_wayConfig = new EWay[] { EWay.Normal, EWay.Fun, EWay.Kid };
    /// <summary>
    /// Indexed by the way's integer value; element 0 is the open sprite and element 1 the locked
    /// one, and Normal uses the same sprite for both.
    /// </summary>
    public static string[][] m_waysCN = new string[3][] 
    { new string[2]{ "Way-Normal-CN", "Way-Normal-CN"}, new string[2] {"Way-Fun-CN", "Way-Fun-Lock-CN"},
      new string[2] {"Way-Kid-CN","Way-Kid-Lock-CN"}};
    public static string[][] m_waysEN = new string[3][] 
    { new string[2]{ "Way-Normal-EN", "Way-Normal-EN"}, new string[2] {"Way-Fun-EN", "Way-Fun-Lock-EN"}, 
        new string[2]{"Way-Kid-EN", "Way-Kid-Lock-EN"}};
    public int m_index;
    public EWay m_way;
    public static Way create(Transform parentTrans, GameObject prefab, int index)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.SetActive(true);
        obj.name = " way " + index;       
        obj.transform.parent = parentTrans;
        obj.transform.localScale = new Vector3(1, 1, 1);
        Way way = obj.GetComponent<Way>();
        way.Init(index);
        return way;

        
    }
    public void Init(int index)
    {
        m_index = index;
        SetWays(index);
        SetItems();
    }

    public void SetItems()
    {
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
            // Only a flag of 1 counts as open; any other value shows the locked sprite.
            if (MonoSingleton<Ways>.instance.GetWays((int)Mode.m_currentMode, (int)m_way) == 1)
            {
                UpdateItems(m_waysCN[(int)m_way][0]);
            }
            else
            {
                UpdateItems(m_waysCN[(int)m_way][1]);
            }
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            if (MonoSingleton<Ways>.instance.GetWays((int)Mode.m_currentMode, (int)m_way) == 1)
            {
                UpdateItems(m_waysEN[(int)m_way][0]);
            }
            else
            {
                UpdateItems(m_waysEN[(int)m_way][1]);
            }
        }
    }
    public void SetWays(int index)
    {
        // index must be 0 to 2, the size of m_wayConfig.
        m_way = m_wayConfig[index];        
    }
    public void UpdateItems(string bg)
    {
        NGUITools.SetUIImageButtonSprite(m_wayBtn, bg);
    }

    public void OnClick()
    {
        m_currentWay = m_way;
        MonoSingleton<NGUI_Sound>.instance.PlaySound(SoundEnum.Button);
        Debug.Log(" choose way " + m_way);
        // The lock state comes from the displayed sprite name, so SetItems or payComplete must
        // have set it first.
        if (m_wayBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName.Contains("Lock"))
        {
            if (Mode.m_currentMode == EMode.Normal)
            {
                // The button's own GameObject is passed to the payment call; each mode branch
                // passes the same arguments.
                MonoSingleton<Pay>.instance.PayForMoney(gameObject, string.Empty, "gas", string.Empty);
            }
            else if (Mode.m_currentMode == EMode.Mini)
            {
                MonoSingleton<Pay>.instance.PayForMoney(gameObject, string.Empty, "gas", string.Empty);
            }
            else if (Mode.m_currentMode == EMode.Huge)
            {
                MonoSingleton<Pay>.instance.PayForMoney(gameObject, string.Empty, "gas", string.Empty);
            }
        }
        else
        {
            MonoSingleton<NGUI_Task>.instance.PlayWayBoardMgrTweenBack();
            MonoSingleton<NGUI_Task>.instance.PlayTaskBoardMgrTween();
            MonoSingleton<NGUI_Task>.instance.SetTaskItem();
        }
        // Set whether or not the route was locked.
        NGUI_Task.m_currentTask = ETask.Task;        
    }

    public void payComplete()
    {
        Debug.Log(" you have payed ");
        if (GameConfig.m_gameLanguage == GameLanguage.CN)
        {
            NGUITools.SetUIImageButtonSprite(m_wayBtn, m_waysCN[(int)m_way][0]);
        }
        else if (GameConfig.m_gameLanguage == GameLanguage.EN)
        {
            NGUITools.SetUIImageButtonSprite(m_wayBtn, m_waysEN[(int)m_way][0]);
        }
        // Saves flag 1 for this mode and route, the value SetItems treats as open.
        MonoSingleton<Ways>.instance.SetWays((int)Mode.m_currentMode, (int)m_way, 1);
    }
    // Use this for initialization
    void Start()
    {

    }
	
    // Update is called once per frame
    void Update()
    {

    }


    
    
}
