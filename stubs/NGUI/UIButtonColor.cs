// Stand-in for NGUI: UIButtonColor, the base of UIButton; holds the object whose look the button changes.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    // Left unset, it is the button's own object (NGUI sets it at Awake).
    public GameObject tweenTarget;

    protected virtual void Awake()
    {
        if (tweenTarget == null) tweenTarget = gameObject;
    }
}
