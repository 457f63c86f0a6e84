// Stand-in for the Unity engine: StaticBatchingUtility (mesh batching is a rendering matter; nothing to do here).
namespace UnityEngine
{
    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
