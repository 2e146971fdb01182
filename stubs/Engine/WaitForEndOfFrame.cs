// Stand-in for the engine's WaitForEndOfFrame: the coroutine goes on next frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame : YieldInstruction
    {
    }
}
