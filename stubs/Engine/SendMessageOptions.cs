// Stand-in for the engine's SendMessageOptions: a receiver that lacks the method is skipped either way.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver,
    }
}
