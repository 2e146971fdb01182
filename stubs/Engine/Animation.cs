// Stand-in for the engine's UnityEngine.Animation: the component that plays a GameObject's clips.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
    }
}
