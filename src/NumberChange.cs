/*
 * Counts a label's number from m_goldNum toward m_goldNumEnd at 100 units per second, up or down.
 */
using UnityEngine;

public class NumberChange : MonoBehaviour
{
    public float m_goldNum;
    public float m_goldNumEnd;

    public float m_totalTime = 3.0f;

    public UILabel m_label;

    // Use this for initialization
    void Start()
    {
        m_label = transform.GetComponent<UILabel>();    
    }

    void OnGUI()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // A gap within 0.1 counts as reached, and the clamp stops overshoot. Counting from 0 to
        // 250 takes 2.5 seconds and ends showing exactly 250; the label always shows the floor of
        // the current value.
        if (m_goldNumEnd - m_goldNum > 0.1f)
        {
            m_goldNum += Time.deltaTime * 100.0f;
            
            if (m_goldNum >= m_goldNumEnd)
            {
                m_goldNum = m_goldNumEnd;
            }
                                
            m_label.text = Mathf.FloorToInt(m_goldNum).ToString();
        }

        if (m_goldNumEnd - m_goldNum < -0.1f)
        {
            m_goldNum -= Time.deltaTime * 100.0f;

            if (m_goldNum <= m_goldNumEnd)
            {
                m_goldNum = m_goldNumEnd;
            }

            m_label.text = Mathf.FloorToInt(m_goldNum).ToString();
        }
    }
}
