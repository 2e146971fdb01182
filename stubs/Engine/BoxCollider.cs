// Stand-in for the engine's BoxCollider: a component that catches touches; no physics here.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
