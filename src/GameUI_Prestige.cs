/*
 * Shows queued pop-ups, each a content string and a score string, one at a time. ShowPrestige only
 * appends the pair to m_arrContent. Update shows the front pair, disables the HUD buttons and
 * counts a timer down with Time.deltaTime, then removes the pair, hides the pop-up and turns the
 * buttons back on.
 */
using System.Collections;
using UnityEngine;

public class GameUI_Prestige : MonoSingleton<GameUI_Prestige> {
    public GameObject m_prestigeMgr;
    public GameObject m_prestigeBackground;

    public GameObject m_prestigeContent;
    public GameObject m_prestigeScore;
    public GameObject m_prestigeSeal;

    public float m_deltaTime;

    public bool m_bShow;

    public void HidePrestige() {
        m_prestigeMgr.SetActive(false);
        NGUITools.EnableButtons(MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr, true);
    }

    /// <summary>
    /// Flat list of pairs: index 0 is content and index 1 is score, so entries are added and
    /// removed two at a time.
    /// </summary>
    public ArrayList m_arrContent = new ArrayList();
    public void ShowPrestige(string content, string score) {
        m_arrContent.Add (content);
        m_arrContent.Add(score);
    }

    public void InitEN() {

    }

    public void HideTween() {

    }

    public void ShowTween() {

    }

    public void SetPrestigePage() {
        m_prestigeMgr.SetActive(true);
        MonoSingleton<GameUI>.instance.m_background.SetActive(false);
        m_prestigeBackground.GetComponent<UISprite>().width = (int)MonoSingleton<GameUI>.instance.m_backgroundWidth;
        // Seal and score sit a quarter of the background width either side of the centre: width
        // 1366 gives -341.5 and 341.5.
        m_prestigeSeal.transform.localPosition = new Vector3(-MonoSingleton<GameUI>.instance.m_backgroundWidth / 4, 0, 0);
        m_prestigeScore.transform.localPosition = new Vector3(MonoSingleton<GameUI>.instance.m_backgroundWidth / 4, 0, 0);

        m_prestigeMgr.SetActive(false);
    }

    void Awake() { 
        base.Awake();
    }
    void Start(){
        base.Start();
        m_deltaTime = 2.0f;
        m_bShow = true;
    }

    public void Show() {
        m_prestigeMgr.SetActive(true);
    }

    public void Hide() {
        m_prestigeMgr.SetActive(false);
    }

    void Update() {
        if (m_arrContent.Count > 0) {
            if (m_deltaTime > 0.0f) {

                m_deltaTime -= Time.deltaTime;

                if (m_bShow) {
                    m_bShow = false;
                    m_prestigeMgr.SetActive(true);

                    m_prestigeContent.GetComponent<UILabel>().text = (string)m_arrContent[0];
                    
                    m_prestigeScore.GetComponent<UILabel>().text = (string)m_arrContent[1];

                    NGUITools.EnableButtons(MonoSingleton<GameUI_MainUI>.instance.m_mainUIMgr, false); 
                }
            } else {
                m_bShow = true;
                // The first pop-up lasts 2 s, set in Start, and each later one lasts 1 s.
                // Time.deltaTime is 0 while time is frozen, so the countdown stops then.
                m_deltaTime = 1.0f;

                m_arrContent.RemoveAt(0);
                m_arrContent.RemoveAt(0);
                HidePrestige();
            }
        }
    }
}
