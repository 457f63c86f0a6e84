// Stand-in for the Unity engine: RuntimePlatform, the platform the player runs on (Unity's values).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer = 2,
        Android = 11
    }
}
