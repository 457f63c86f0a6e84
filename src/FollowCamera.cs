using UnityEngine;

/// <summary>
/// The level's chase camera on the "FollowCamera" object: follows the mode's excavator from one of
/// several views, or briefly frames a point given by the level (the pedestrian's "Show" child).
/// </summary>
public class FollowCamera : MonoBehaviour
{
    public Transform m_target;
    /// <summary>
    /// Camera offsets in the target's frame: behind, high above, low and close.
    /// </summary>
    public Vector3[] m_views = new Vector3[] { new Vector3(0, 6, -12), new Vector3(0, 14, -6), new Vector3(0, 3, -7) };
    public int m_currentView = 0;
    /// <summary>
    /// Offset from the framed point, in that point's frame.
    /// </summary>
    public Vector3 m_showOffset = new Vector3(0, 2, 5);

    private Transform m_show;
    private float m_showTime;

    /// <summary>
    /// The active excavator of the current mode, by the names Waypoints also uses; null if absent.
    /// </summary>
    public static Transform FindExcavator()
    {
        string name = "Excavator";
        if (Mode.m_currentMode == EMode.Mini)
        {
            name = "Excavator_Small";
        }
        else if (Mode.m_currentMode == EMode.Huge)
        {
            name = "Excavator_Big";
        }
        GameObject obj = GameObject.Find(name);
        return obj ? obj.transform : null;
    }

    void Start()
    {
        if (!m_target)
        {
            m_target = FindExcavator();
        }
    }

    public void ChangeView()
    {
        m_currentView = (m_currentView + 1) % m_views.Length;
    }

    public void ShowToPersonWin(Transform show, float secs)
    {
        ShowPoint(show, secs);
    }

    public void ShowToPersonDead(Transform show, float secs)
    {
        ShowPoint(show, secs);
    }

    // A later call replaces the earlier one and restarts its time.
    private void ShowPoint(Transform show, float secs)
    {
        m_show = show;
        m_showTime = secs;
    }

    void LateUpdate()
    {
        if (m_show)
        {
            m_showTime -= Time.deltaTime;
            if (m_showTime <= 0)
            {
                m_show = null;
            }
        }
        if (m_show)
        {
            transform.position = m_show.position + m_show.TransformDirection(m_showOffset);
            transform.LookAt(m_show);
        }
        else if (m_target)
        {
            transform.position = m_target.position + m_target.TransformDirection(m_views[m_currentView]);
            transform.LookAt(m_target);
        }
    }
}
