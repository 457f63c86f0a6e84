// Stand-in for NGUI: UITweener, the base of the tweens; plays from 0 to 1 (or back) over duration after delay, on unscaled time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay = 0f;
    public float duration = 1f;

    bool mStarted = false;
    bool mForward = true;
    float mClock = 0f;
    float mFactor = 0f;

    // Like NGUI's RealTime: the tween runs while Time.timeScale is 0 (pause and fail screens).
    protected virtual void Start()
    {
        Update();
    }

    protected void Update()
    {
        float delta = Time.unscaledDeltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mClock = 0f;
        }
        else
        {
            mClock += delta;
        }
        if (mClock < delay) return;

        float amountPerDelta = (duration > 0f) ? 1f / duration : 1000f;
        mFactor += (mForward ? amountPerDelta : -amountPerDelta) * delta;

        // As NGUI: it ends on the frame that runs past an end, not the one that lands on it.
        bool past = duration == 0f || mFactor > 1f || mFactor < 0f;
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor);
        if (past && (duration == 0f || (mFactor == 1f && mForward) || (mFactor == 0f && !mForward)))
        {
            // Done: switched off until played again, and the delay counts again then.
            enabled = false;
            mStarted = false;
        }
    }

    protected void OnDisable()
    {
        mStarted = false;
    }

    // Plays towards `to` (forward) or back towards `from`, from where the tween stands now.
    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
        Update();
    }

    // factor runs 0 (from) .. 1 (to).
    protected abstract void OnUpdate(float factor);
}
