// Stand-in for the Unity engine: AudioSource, playback state kept as set (no sound output).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] float m_Pitch = 1f;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }

        /// <summary>
        /// Cleared only by Pause or Stop; Unity clears it when a non-looping Play clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            isPlaying = true;
        }

        public void Pause() { isPlaying = false; }

        public void Stop() { isPlaying = false; }
    }
}
