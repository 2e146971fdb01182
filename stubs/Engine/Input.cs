// Stand-in for the engine's UnityEngine.Input: no device; a test or the start may set what it reports.
namespace UnityEngine
{
    public static class Input
    {
        public static Gyroscope gyro = new Gyroscope();
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRate;
    }
}
