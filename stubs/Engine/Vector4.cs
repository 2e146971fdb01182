// Stand-in for the engine's UnityEngine.Vector4.
namespace UnityEngine
{
    public struct Vector4
    {
        public float y;
        public float z;
        public float w;
    }
}
