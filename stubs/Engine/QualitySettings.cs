// Stand-in for the engine's UnityEngine.QualitySettings: holds the vertical sync count it is given.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}
