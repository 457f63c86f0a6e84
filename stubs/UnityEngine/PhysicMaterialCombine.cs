// Stand-in for the Unity engine: PhysicMaterialCombine, how two materials' values combine (Unity's order).
namespace UnityEngine
{
    public enum PhysicMaterialCombine
    {
        Average = 0,
        Multiply = 1,
        Minimum = 2,
        Maximum = 3
    }
}
