// Stand-in for the engine's UnityEngine.Bounds: a box; only its size is kept.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 size { get; set; }
    }
}
