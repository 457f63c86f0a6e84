/*
 * Builds a row of page indicator sprites under the task UI and marks one as current. CreatePageNum
 * instantiates the prefab num times and then highlights the given page. SetPageOn ignores indices
 * outside 0 to count-1 and leaves the earlier highlight in place.
 */
using System.Collections;
using UnityEngine;
///////////////////////////////////////////
//Data:2013-08-13 14:04
//Desc:页码管理类
///////////////////////////////////////////
public class PageNumMgr : MonoBehaviour {

    /// <summary>
    /// 初始化产生多个页面
    /// </summary>
    public void CreatePageNum(int num,int current)
    {
        // The list is never cleared, so a second call appends more indicators after the existing
        // ones.
        for (int i = 0; i < num;i++ )
        {
            GameObject obj = GameObject.Instantiate(NGUI_Task.instance.m_pageNumPrefab) as GameObject;
            obj.SetActive(true);
            obj.name = "PageNum" + i;
            obj.transform.parent = NGUI_Task.instance.m_pageNumMgr.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            // Centres the row on x=0 with 30-unit spacing: for num=3, i=0..2 gives (−1, 0, 1)×30,
            // that is −30, 0 and 30.
            obj.transform.localPosition = new Vector3((i+0.5f-((float)num/2))*30,-270,0);
            m_pages.Add(obj);
        }
        m_current = current;
        SetPageOn(current);
    }

    /// <summary>
    /// 获取页面数量
    /// </summary>
    public int GetPageNum()
    {
        return m_pages.Count;
    }

    public void SetPageOn(int num)
    {
        if(num >= GetPageNum())
        {
            return;
        }
        if(num <0)
        {
            return;
        }
        for (int i = 0; i < GetPageNum();i++ )
        {
            ((GameObject)m_pages[i]).GetComponent<UISprite>().spriteName = "page-off";
            if(i == num)
            {
                ((GameObject)m_pages[i]).GetComponent<UISprite>().spriteName = "page-on";
            }
        }
        m_current = num;
    }

    public int m_current;
    public ArrayList m_pages = new ArrayList();
}
