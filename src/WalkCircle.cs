using UnityEngine;

/// <summary>
/// The level intro on the "FollowCamera" object: the camera circles the excavator once over
/// m_walkTime seconds, then the level is handed over to the help screen or the task board.
/// </summary>
public class WalkCircle : MonoBehaviour
{
    // Waypoints shows its first waypoint after this time too.
    public float m_walkTime = 6.0f;
    public float m_radius = 15.0f;
    public float m_height = 8.0f;

    private float m_time;
    private bool m_isWalking;
    private Transform m_center;
    private FollowCamera m_followCamera;

    void Start()
    {
        m_center = FollowCamera.FindExcavator();
        // The chase camera waits until the intro is over.
        m_followCamera = GetComponent<FollowCamera>();
        if (m_followCamera)
        {
            m_followCamera.enabled = false;
        }
        m_isWalking = true;
        Invoke("EndWalk", m_walkTime);
    }

    void Update()
    {
        if (!m_isWalking || !m_center)
        {
            return;
        }
        m_time += Time.deltaTime;
        float angle = 360.0f * m_time / m_walkTime;
        transform.position = m_center.position + Quaternion.Euler(0, angle, 0) * new Vector3(0, m_height, -m_radius);
        transform.LookAt(m_center);
    }

    /// <summary>
    /// Help first (while HelpOnce is 1, and on every trial), else the task board; both stop time
    /// and hide the controls as the HUD's help and task buttons do, and their own buttons resume.
    /// </summary>
    public void EndWalk()
    {
        m_isWalking = false;
        if (m_followCamera)
        {
            m_followCamera.enabled = true;
        }
        Time.timeScale = 0;
        MonoSingleton<GameUI_Finish>.instance.m_controller.SendMessage("HideControls");
        if (GameConfig.m_gameMode == EGameMode.Trial || MonoSingleton<HelpOnce>.instance.GetShow() == 1)
        {
            MonoSingleton<GameUI_Help>.instance.ShowTween();
        }
        else
        {
            MonoSingleton<GameUI_TaskBoard>.instance.ShowTaskBoard();
        }
    }
}
