using UnityEngine;

namespace Play
{
    /// <summary>
    /// Builds "LoadingScene": the loading panel (background, the light sweeping across its
    /// clipped bar, the spinner) and the object whose LoadingScene script loads the scene named
    /// in LoadingScene.curScene.
    /// </summary>
    public static class LoadingScene
    {
        public static void Build()
        {
            GameObject uiRoot = SceneKit.UIRoot(640);

            GameObject go = SceneKit.Child(uiRoot, "Loading");
            Loading loading = go.AddComponent<Loading>();
            GameObject background = SceneKit.Child(go, "Background");
            SceneKit.Sprite(background, 1136, 640);
            SceneKit.FadeIn(background);
            loading.m_background = background;
            loading.m_mgr = background;

            // The bar's clip area is laid out for a 1024 wide background and scaled to the real one.
            GameObject bar = SceneKit.Child(go, "LoadingLight", 0f, -240f);
            bar.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 1024f, 40f);
            LoadingLight light = bar.AddComponent<LoadingLight>();
            light.m_light = SceneKit.Child(bar, "Light", -512f, 0f);
            SceneKit.Sprite(light.m_light, 200, 40);
            // The sweep plays by itself, as an enabled tween does.
            SceneKit.Move(light.m_light, new Vector3(-512f, 0f, 0f), new Vector3(512f, 0f, 0f), 1.5f).enabled = true;

            GameObject spinner = SceneKit.Child(go, "LoadingSp", 480f, -240f);
            SceneKit.Sprite(spinner, 60, 60);
            spinner.AddComponent<LoadingSp>().rotateSpeed = -6f;

            GameObject loader = SceneKit.Root("LoadingScene");
            loader.AddComponent<global::LoadingScene>();

            SceneKit.Wake(uiRoot, loader);
        }
    }
}
