// Stand-in for the engine's UnityEngine.ParticleSystem: holds its settings; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1.0f;

        public bool loop { get; set; } = true;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
