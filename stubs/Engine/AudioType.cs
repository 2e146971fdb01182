// Stand-in for the engine's UnityEngine.AudioType: the encoding of a sound file.
namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        MPEG = 13,
        OGGVORBIS = 14,
        WAV = 20,
    }
}
