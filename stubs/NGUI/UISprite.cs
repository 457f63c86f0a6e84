// Stand-in for NGUI: UISprite, a widget showing one sprite of an atlas; keeps the sprite's name.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
