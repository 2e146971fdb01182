// Stand-in for the engine's UnityEngine.ParticleSystem: holds its settings; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_bPlaying;

        public float startSize { get; set; } = 1.0f;

        public bool loop { get; set; } = true;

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
