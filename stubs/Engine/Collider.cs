// Stand-in for the engine's UnityEngine.Collider: the base of the colliders that catch touches.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
