// Stand-in for the engine's low-level graphics calls; there is no frame buffer here to clear.
namespace UnityEngine
{
    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
        }
    }
}
