// Stand-in for NGUI: UIScrollView, a clipped view whose content scrolls by moving the view's object.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    bool mHasStart = false;
    Vector3 mStartPosition;

    protected void Start()
    {
        RememberStart();
    }

    // The local position the view had before it was first moved: where ResetPosition returns.
    void RememberStart()
    {
        if (mHasStart) return;
        mHasStart = true;
        mStartPosition = transform.localPosition;
    }

    public void MoveRelative(Vector3 relative)
    {
        RememberStart();
        transform.localPosition += relative;
    }

    // Puts the view's local position at the point.
    public void MoveToPoint(Vector3 point)
    {
        RememberStart();
        transform.localPosition = point;
    }

    public void ResetPosition()
    {
        RememberStart();
        transform.localPosition = mStartPosition;
    }

    // For UICenterOnChild: the centre of the visible area in the view's local space. The clip area
    // (the panel's baseClipRegion) stays where it was in the parent while the content moves, as
    // NGUI's clipOffset keeps it.
    internal Vector3 viewCenter
    {
        get
        {
            RememberStart();
            UIPanel panel = GetComponent<UIPanel>();
            Vector3 clip = (panel != null) ? new Vector3(panel.baseClipRegion.x, panel.baseClipRegion.y, 0f) : Vector3.zero;
            return clip + (mStartPosition - transform.localPosition);
        }
    }
}
