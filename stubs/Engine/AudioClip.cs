// Stand-in for the engine's UnityEngine.AudioClip: a sound asset, held by name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// The stand-in's clips hold no sound data to stream, so a clip is ready once it exists.
        /// </summary>
        public bool isReadyToPlay
        {
            get { return !m_bDestroyed; }
        }
    }
}
