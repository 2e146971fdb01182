// Stand-in for the engine's UnityEngine.AudioSource: there is no audio, so stopping has nothing to stop.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void Stop()
        {
        }
    }
}
