// Stand-in for the Unity engine: GUILayoutOption, a layout hint such as a width.
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal readonly float m_Value;

        internal GUILayoutOption(float value) { m_Value = value; }
    }
}
