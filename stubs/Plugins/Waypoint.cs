// Stand-in for the waypoint-marker plug-in: Waypoint, a marker whose display style says whether it is shown.
using UnityEngine;

public class Waypoint : MonoBehaviour
{
    public enum Display
    {
        None,
        Normal,
    }

    // None (not shown) until the game shows it.
    [SerializeField] Display mDisplayStyle = Display.None;

    public Display DisplayStyle
    {
        get { return mDisplayStyle; }
        set { mDisplayStyle = value; }
    }
}
