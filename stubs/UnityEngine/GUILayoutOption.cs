// Stand-in for the Unity engine: GUILayoutOption, a layout hint such as a width (nothing is laid out here).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }
}
