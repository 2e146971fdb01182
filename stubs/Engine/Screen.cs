// Stand-in for the engine's UnityEngine.Screen: a fixed display and the pixels of its frame.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        internal static Color[] s_Pixels = new Color[1280 * 720];
    }
}
