// Stand-in for the engine's UnityEngine.AudioType: the encoding of a sound file.
namespace UnityEngine
{
    public enum AudioType
    {
        OGGVORBIS = 14,
    }
}
