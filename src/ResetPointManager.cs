using UnityEngine;

/// <summary>
/// Keeps where the level's excavator started; ResetPoint puts it back there, upright and
/// stopped, after a paid continue. Must sit in the level scene so Start sees the start pose.
/// </summary>
public class ResetPointManager : MonoSingleton<ResetPointManager>
{
    public Transform m_excavator;
    public Vector3 m_resetPosition;
    public Quaternion m_resetRotation;

    public static ResetPointManager Instance()
    {
        return instance;
    }

    void Start()
    {
        base.Start();
        m_excavator = FollowCamera.FindExcavator();
        if (m_excavator)
        {
            m_resetPosition = m_excavator.position;
            m_resetRotation = m_excavator.rotation;
        }
    }

    public void ResetPoint()
    {
        if (!m_excavator)
        {
            Debug.Log(" ResetPoint: no excavator ");
            return;
        }
        m_excavator.position = m_resetPosition;
        m_excavator.rotation = m_resetRotation;
        Rigidbody body = m_excavator.rigidbody;
        if (body)
        {
            body.velocity = Vector3.zero;
            body.angularVelocity = Vector3.zero;
        }
    }
}
