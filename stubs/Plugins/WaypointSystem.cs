// Stand-in for the waypoint-marker plug-in: WaypointSystem, keeps the player and the camera the markers are shown for.
using UnityEngine;

public class WaypointSystem : MonoBehaviour
{
    [SerializeField] GameObject mPlayer;
    [SerializeField] Camera mCamera;

    public GameObject Player
    {
        get { return mPlayer; }
        set { mPlayer = value; }
    }

    public Camera Camera
    {
        get { return mCamera; }
        set { mCamera = value; }
    }
}
