// Stand-in for the engine's UnityEngine.KeyCode: the keys the scripts ask for.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
