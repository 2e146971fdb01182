// Stand-in for the engine's UnityEngine.AudioClip: a sound asset, held by name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
