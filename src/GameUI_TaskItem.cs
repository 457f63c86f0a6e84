using UnityEngine;

public class GameUI_TaskItem : MonoBehaviour
{
    public GameObject m_content;
    public GameObject m_percent;

    // Use this for initialization
    void Start()
    {
        // The percent label is forced green at start, whatever color the prefab sets.
        m_percent.GetComponent<UILabel>().color = Color.green;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
