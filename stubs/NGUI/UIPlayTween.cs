// Stand-in for NGUI: UIPlayTween, plays the tweens of a target object (and its children if asked) forward or back.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    // Left unset, the tweens of this object play.
    public GameObject tweenTarget;
    public bool includeChildren = false;

    // The tweens start even while the target is switched off and run once it is switched on, so a
    // board played and then shown (NGUI_Task.ShowMiddle) still fades in.
    public void Play(bool forward)
    {
        GameObject go = (tweenTarget != null) ? tweenTarget : gameObject;
        List<UITweener> tweens = new List<UITweener>();
        Collect(go.transform, tweens);
        for (int i = 0; i < tweens.Count; ++i)
        {
            tweens[i].Play(forward);
        }
    }

    // The tweens of t, then those of its children that are switched on (below it) when includeChildren.
    void Collect(Transform t, List<UITweener> tweens)
    {
        tweens.AddRange(t.gameObject.GetComponents<UITweener>());
        if (!includeChildren) return;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf) Collect(child, tweens);
        }
    }
}
