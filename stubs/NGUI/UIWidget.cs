// Stand-in for NGUI: UIWidget, the base of sprites and labels; keeps its size and colour (nothing is drawn).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected Color mColor = Color.white;

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    // The colour's alpha, as NGUI's UIRect.alpha on a widget; TweenAlpha drives it.
    public float alpha
    {
        get { return mColor.a; }
        set { mColor = new Color(mColor.r, mColor.g, mColor.b, value); }
    }

    // NGUI sizes the widget to its atlas art; there is no art here, so the size is left as it is.
    public virtual void MakePixelPerfect()
    {
    }
}
