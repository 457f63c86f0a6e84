// Stand-in for the Unity engine: GUI (immediate-mode buttons, pressed through EngineHost.ClickGUI).
namespace UnityEngine
{
    public static class GUI
    {
        // True once, in the OnGUI pass after the host clicked a point inside the rect.
        public static bool Button(Rect position, string text)
        {
            Vector2? click = EngineHost.s_guiClick;
            if (click == null || !position.Contains(click.Value)) return false;
            EngineHost.s_guiClick = null;
            return true;
        }
    }
}
