// Stand-in for NGUI: UIPlayTween, plays the tweens of a target object forward or back.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    // Left unset, the tweens of this object play.
    public GameObject tweenTarget;

    // The tweens start even while the target is switched off and run once it is switched on, so a
    // board played and then shown (NGUI_Task.ShowMiddle) still fades in.
    public void Play(bool forward)
    {
        GameObject go = (tweenTarget != null) ? tweenTarget : gameObject;
        foreach (UITweener tween in go.GetComponents<UITweener>())
        {
            tween.Play(forward);
        }
    }
}
