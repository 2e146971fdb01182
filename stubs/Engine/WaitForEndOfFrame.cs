// Stand-in for the engine's UnityEngine.WaitForEndOfFrame: the coroutine resumes on the next step.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
