// Stand-in for the engine's UnityEngine.TextureFormat.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
    }
}
