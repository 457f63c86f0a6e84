// Stand-in for NGUI: NGUITools, the static helpers the game calls (five of them are the game's own additions to NGUI).
using UnityEngine;

public static class NGUITools
{
    // Sets the sprite of the button's tweenTarget, where callers read it back
    // (GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName); without a
    // button or a sprite there, the object's own sprite.
    public static void SetUIImageButtonSprite(GameObject go, string spriteName)
    {
        UIButtonColor button = go.GetComponent<UIButtonColor>();
        GameObject target = (button != null && button.tweenTarget != null) ? button.tweenTarget : go;
        UISprite sprite = target.GetComponent<UISprite>();
        if (sprite == null) sprite = go.GetComponent<UISprite>();
        sprite.spriteName = spriteName;
    }

    // Sets the sprite of the object's own UISprite.
    public static void SetSprite(GameObject go, string spriteName)
    {
        go.GetComponent<UISprite>().spriteName = spriteName;
    }

    // Switches every collider on the object and below it (switched-off children too) on or off;
    // the UI camera clicks only enabled colliders.
    public static void EnableButtons(GameObject go, bool enable)
    {
        foreach (Collider c in go.GetComponents<Collider>())
        {
            c.enabled = enable;
        }
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            EnableButtons(t.GetChild(i).gameObject, enable);
        }
    }

    public static AudioClip GetAudioClip(string path)
    {
        return Resources.Load(path) as AudioClip;
    }

    // Plays the clip once on an AudioSource of the main camera (added if missing), or of an
    // "NGUI Sound" object when there is no camera; returns that source, or null when nothing plays.
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
    {
        if (clip == null || volume <= 0.01f) return null;
        GameObject go;
        if (Camera.main != null)
        {
            go = Camera.main.gameObject;
        }
        else
        {
            go = GameObject.Find("NGUI Sound");
            if (go == null) go = new GameObject("NGUI Sound");
        }
        AudioSource source = go.GetComponent<AudioSource>();
        if (source == null) source = go.AddComponent<AudioSource>();
        source.pitch = pitch;
        source.PlayOneShot(clip, volume);
        return source;
    }

    // Whole seconds as minutes:seconds, e.g. 75.4 -> "1:15".
    public static string FormatTime(float seconds)
    {
        int total = Mathf.FloorToInt(seconds);
        if (total < 0) total = 0;
        return (total / 60).ToString() + ":" + (total % 60).ToString("00");
    }
}
