// Stand-in for the Unity engine: Animation, legacy clip playback as a playing flag.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public void Stop() { isPlaying = false; }
    }
}
