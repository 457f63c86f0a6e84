/*
 * Fits the loading light's clip region and its sweep to the width of the loading background.
 */
using UnityEngine;

public class LoadingLight : MonoSingleton<LoadingLight>
{
    public GameObject m_light;

    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
        base.Start();

        // Loading's Start, which calls Show, runs before the background width is read. The clip
        // centre x and width (x and z) and the tween's from.x and to.x are scaled by width / 1024,
        // while the y values are kept. For example, a 2048-wide background doubles a from.x of 100
        // to 200.
        MonoSingleton<Loading>.instance.Start();
        gameObject.transform.GetComponent<UIPanel>().baseClipRegion = new Vector4(gameObject.transform.GetComponent<UIPanel>().baseClipRegion.x * MonoSingleton<Loading>.instance.m_background.GetComponent<UISprite>().width / 1024.0f,
                                                                                                gameObject.transform.GetComponent<UIPanel>().baseClipRegion.y,
                                                                                                gameObject.transform.GetComponent<UIPanel>().baseClipRegion.z * MonoSingleton<Loading>.instance.m_background.GetComponent<UISprite>().width / 1024.0f,
                                                                                                gameObject.transform.GetComponent<UIPanel>().baseClipRegion.w);

        m_light.GetComponent<TweenPosition>().from.x = m_light.GetComponent<TweenPosition>().from.x * MonoSingleton<Loading>.instance.m_background.GetComponent<UISprite>().width / 1024.0f;
        m_light.GetComponent<TweenPosition>().to.x = m_light.GetComponent<TweenPosition>().to.x * MonoSingleton<Loading>.instance.m_background.GetComponent<UISprite>().width / 1024.0f;
    }
    // Update is called once per frame
    void Update()
    {
    }
}
