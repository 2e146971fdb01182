// Stand-in for the engine's UnityEngine.Mesh: only its bounds; no vertices are kept.
namespace UnityEngine
{
    public class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }
}
