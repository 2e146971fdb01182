// Stand-in for the engine's UnityEngine.AndroidJavaClass: a Java class handle, inert without a Java VM.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }
}
