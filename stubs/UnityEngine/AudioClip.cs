// Stand-in for the Unity engine: AudioClip, a sound asset (only its name).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
