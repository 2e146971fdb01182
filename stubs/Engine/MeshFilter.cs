// Stand-in for the engine's UnityEngine.MeshFilter: holds the mesh an object draws.
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }
}
