// Stand-in for the engine's UnityEngine.Material: holds its colour; nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }
}
