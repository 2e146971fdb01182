// Stand-in for the engine's UnityEngine.Texture: a size and the pixels, row by row from the bottom left.
namespace UnityEngine
{
    public class Texture : Object
    {
        internal Color[] m_Pixels;

        internal Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public int width { get; private set; }

        public int height { get; private set; }

        internal int Index(int x, int y)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                throw new System.ArgumentOutOfRangeException("x, y", "Pixel (" + x + "," + y + ") is outside the texture.");
            }
            return y * width + x;
        }
    }
}
