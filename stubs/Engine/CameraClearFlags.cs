// Stand-in for the engine's UnityEngine.CameraClearFlags: what a camera clears before it draws.
namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
    }
}
