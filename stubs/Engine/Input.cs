// Stand-in for the engine's UnityEngine.Input: no device; a test or the start may set what it reports.
namespace UnityEngine
{
    public static class Input
    {
        public static Gyroscope gyro = new Gyroscope();
        private static System.Collections.Generic.HashSet<KeyCode> s_KeysDown = new System.Collections.Generic.HashSet<KeyCode>();
        private static System.Collections.Generic.HashSet<KeyCode> s_KeysPressed = new System.Collections.Generic.HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        /// <summary>
        /// A key press that the next frame's scripts see, for that frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            s_KeysPressed.Add(key);
        }

        internal static void NextFrame()
        {
            s_KeysDown = s_KeysPressed;
            s_KeysPressed = new System.Collections.Generic.HashSet<KeyCode>();
        }
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRate;
    }
}
