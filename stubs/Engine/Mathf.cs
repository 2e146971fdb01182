// Stand-in for the engine's UnityEngine.Mathf.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Clamp01(float value)
        {
            return value < 0.0f ? 0.0f : (value > 1.0f ? 1.0f : value);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static bool Approximately(float a, float b)
        {
            // Near zero the tolerance is 1e-6 here, while Unity's floor is eight times
            // float.Epsilon, so 0 and 5e-7 match here but not in Unity.
            return Math.Abs(a - b) < 1e-6f * Math.Max(1.0f, Math.Max(Math.Abs(a), Math.Abs(b)));
        }
    }
}
