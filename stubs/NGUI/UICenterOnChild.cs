// Stand-in for NGUI: UICenterOnChild, on a grid inside a scroll view; moves the view so the child nearest its centre sits in the centre.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    // NGUI springs the view there over a few frames; here it moves at once. As in NGUI, the grid is
    // left to lay itself out: children not laid out yet are taken where they are.
    public void Recenter()
    {
        UIScrollView view = FindScrollView();
        if (view == null)
        {
            Debug.LogWarning("UICenterOnChild requires a UIScrollView on a parent object");
            return;
        }

        Vector3 center = view.viewCenter;
        bool found = false;
        float min = float.MaxValue;
        Vector3 closest = Vector3.zero;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            Vector3 p = PositionIn(t, view.transform);
            Vector3 d = new Vector3(p.x - center.x, p.y - center.y, 0f);
            if (d.sqrMagnitude < min)
            {
                min = d.sqrMagnitude;
                closest = p;
                found = true;
            }
        }
        if (!found) return;
        view.MoveRelative(new Vector3(center.x - closest.x, center.y - closest.y, 0f));
    }

    // NGUITools.FindInParents: this object's scroll view or the nearest one above it.
    UIScrollView FindScrollView()
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            UIScrollView view = t.GetComponent<UIScrollView>();
            if (view != null) return view;
        }
        return null;
    }

    // The child's position in the local space of an object above it.
    static Vector3 PositionIn(Transform child, Transform ancestor)
    {
        Vector3 p = child.localPosition;
        for (Transform t = child.parent; t != null && t != ancestor; t = t.parent)
        {
            p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
        }
        return p;
    }
}
