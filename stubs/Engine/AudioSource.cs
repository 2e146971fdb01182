// Stand-in for the engine's UnityEngine.AudioSource: holds its clip and settings; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool m_bPlaying;

        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public float time;

        public bool isPlaying
        {
            get { return m_bPlaying; }
        }

        public void Play()
        {
            m_bPlaying = true;
        }

        public void Stop()
        {
            m_bPlaying = false;
        }
    }
}
