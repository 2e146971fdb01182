// Stand-in for the engine's BoxCollider: a box that catches touches (centre and size); no physics here.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size;
    }
}
