/*
 * Prepares a level's waypoints. Each non-null waypoint is moved to the height of the current
 * mode's excavator FloorOffer, keeping its x and z. The first waypoint is switched to normal
 * display once the follow camera's walk time has passed.
 */
using UnityEngine;

public class Waypoints : MonoSingleton<Waypoints>
{
    public GameObject[] m_waypoints;
    public GameObject m_followCamera;
    public float m_delayTime;

    // Use this for initialization
    void Start()
    {
        // The delay comes from the WalkCircle on the object named FollowCamera, so that object
        // must exist when Start runs.
        m_followCamera = GameObject.Find("FollowCamera");
        m_delayTime = m_followCamera.GetComponent<WalkCircle>().m_walkTime;

        Invoke("ShowFirst", m_delayTime);

        for (int i = 0; i < m_waypoints.Length; ++i)
        {
            if (m_waypoints[i])
            {
                if (Mode.m_currentMode == EMode.Normal)
                    m_waypoints[i].transform.position = new Vector3(m_waypoints[i].transform.position.x, GameObject.Find("Excavator/FloorOffer").transform.position.y, m_waypoints[i].transform.position.z);
                else if (Mode.m_currentMode == EMode.Mini)
                    m_waypoints[i].transform.position = new Vector3(m_waypoints[i].transform.position.x, GameObject.Find("Excavator_Small/FloorOffer").transform.position.y, m_waypoints[i].transform.position.z);
                else if(Mode.m_currentMode == EMode.Huge)
                    m_waypoints[i].transform.position = new Vector3(m_waypoints[i].transform.position.x, GameObject.Find("Excavator_Big/FloorOffer").transform.position.y, m_waypoints[i].transform.position.z);
            }
        }
    }

    public void ShowFirst()
    {
        // Needs the array to hold at least one element, with a Waypoint component on element 0.
        m_waypoints[0].GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Normal;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
