// Stand-in for NGUI: UIButton; only its tweenTarget (from UIButtonColor) is used.
using UnityEngine;

public class UIButton : UIButtonColor
{
}
