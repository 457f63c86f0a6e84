/*
 * Loading panel that shows itself on Start; ShowTween uses a zero-delay Invoke, so the background
 * tween starts on a later frame rather than inside the Show call.
 */
using UnityEngine;

public class Loading : UI_PanelSingleton<Loading>
{
    public Loading()
    {
    }

    public override void InitEN()
    {
    }

    public override void ShowTween()
    {
        Invoke("PlayBackgroundTween", 0.0f);
    }

    public override void HideTween()
    {
    }

    public void PlayBackgroundTween()
    {
        m_background.GetComponent<UIPlayTween>().Play(true);
    }
    void Awake()
    {
        base.Awake();
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
        Show();
    }
    // Update is called once per frame
    void Update()
    {
    }
}
