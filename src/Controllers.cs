using UnityEngine;

/// <summary>
/// The on-screen excavator controls, on the object named "Controllers": its child objects are the
/// controls. The screens send it HideControls, ShowControls and SetControlState.
/// </summary>
public class Controllers : MonoBehaviour
{
    public ControlState m_controlState = ControlState.MOVE;

    // Hidden through the intro; the task board's OK or the help's return shows them.
    void Start()
    {
        HideControls();
    }

    public void HideControls()
    {
        SetShow(false);
    }

    public void ShowControls()
    {
        SetShow(true);
    }

    public void SetControlState(ControlState state)
    {
        m_controlState = state;
    }

    private void SetShow(bool show)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(show);
        }
    }
}
