// Stand-in for the Unity engine: GUILayout (sliders, moved through EngineHost.SetSlider).
namespace UnityEngine
{
    public static class GUILayout
    {
        // The n-th slider of a pass returns the value the host set for n, else the value it was given.
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            float set;
            if (!EngineHost.s_sliders.TryGetValue(EngineHost.s_sliderIndex++, out set)) return value;
            return Mathf.Clamp(set, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
    }
}
