// Stand-in for NGUI: UIPanel, the clipping area of a scroll view; keeps its clip region and alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    // x, y: the centre of the clip area in the panel's local space; z, w: its width and height.
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] float mAlpha = 1f;

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    // TweenAlpha drives it when the tweened object is a panel.
    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}
