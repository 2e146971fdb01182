// Stand-in for the engine's UnityEngine.HideFlags: whether an object is shown in the editor and saved.
namespace UnityEngine
{
    public enum HideFlags
    {
        HideAndDontSave = 61,
    }
}
