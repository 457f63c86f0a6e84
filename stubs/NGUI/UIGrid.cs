// Stand-in for NGUI: UIGrid, lays its switched-on children out in a row or a column, one cell apart.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    // When set, the order of the children.
    public System.Comparison<Transform> onCustomSort;

    // As NGUI: a grid lays out once when it starts and then switches itself off; switching it on
    // again (enabled = true, NGUI's repositionNow) lays it out on the next frame.
    protected void Start()
    {
        Update();
    }

    protected void Update()
    {
        Reposition();
        enabled = false;
    }

    // Horizontal: child i at x = i * cellWidth; vertical: at y = -i * cellHeight. z is kept.
    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        if (onCustomSort != null) list.Sort(onCustomSort);

        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = (arrangement == Arrangement.Horizontal)
                ? new Vector3(cellWidth * i, 0f, z)
                : new Vector3(0f, -cellHeight * i, z);
        }
    }
}
