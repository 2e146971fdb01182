// Stand-in for the engine's Collider: the base of the touch-catching components; no physics here.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
