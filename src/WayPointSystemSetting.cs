using UnityEngine;

/// <summary>
/// Simple setter component which can be used, to automatically setup of the WaypointSystem.
/// </summary>
public class WayPointSystemSetting : MonoBehaviour 
{

    /// <summary> Cached waypoint system reference </summary>
    private WaypointSystem _wayPointSystem;

    #region Unity methods

    /// <summary>
    /// Initializes the awake event
    /// </summary>
    void Awake()
    {
        // Assumes a WaypointSystem on the same object; Start dereferences it without a check.
        _wayPointSystem = GetComponent<WaypointSystem>();     
    }

    /// <summary>
    /// Initializes the start event
    /// </summary>
    void Start()
    {
        // Binds the player only when none is assigned, choosing the excavator object that matches
        // the mode.
        if (!_wayPointSystem.Player)
        {
            if (Mode.m_currentMode == EMode.Normal)
                _wayPointSystem.Player = GameObject.Find("Excavator");
            else if (Mode.m_currentMode == EMode.Mini)
                _wayPointSystem.Player = GameObject.Find("Excavator_Small");
            else if (Mode.m_currentMode == EMode.Huge)
                _wayPointSystem.Player = GameObject.Find("Excavator_Big");
        }

        // Always points the system at the current main camera, which can change between scenes.
        if (_wayPointSystem.Camera != Camera.main)
        {
            _wayPointSystem.Camera = Camera.main;
        }
    }   

    void Update()
    {
    }

    #endregion
}
