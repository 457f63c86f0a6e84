// Stand-in for NGUI: TweenRotation, tweens the object's local Euler angles from `from` to `to`.
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    // NGUI's default: each Euler angle is interpolated, then turned into the rotation.
    protected override void OnUpdate(float factor)
    {
        transform.localEulerAngles = from * (1f - factor) + to * factor;
    }
}
