// Stand-in for the engine's UnityEngine.Texture2D: a pixel array the code reads and writes.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        /// <summary>
        /// format and mipmap are ignored, unlike Unity, which stores pixels in the given format and
        /// can build mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
            : base(width, height)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
            m_Pixels[Index(x, y)] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return m_Pixels[Index(x, y)];
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; ++j)
            {
                for (int i = 0; i < blockWidth; ++i)
                {
                    SetPixel(x + i, y + j, colors[j * blockWidth + i]);
                }
            }
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] colors = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; ++j)
            {
                for (int i = 0; i < blockWidth; ++i)
                {
                    colors[j * blockWidth + i] = GetPixel(x + i, y + j);
                }
            }
            return colors;
        }

        /// <summary>
        /// Copies a block of the active render texture, or of the screen when none is active.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            RenderTexture active = RenderTexture.active;
            int sourceWidth = active != null ? active.width : Screen.width;
            Color[] sourcePixels = active != null ? active.m_Pixels : Screen.s_Pixels;
            for (int j = 0; j < (int)source.height; ++j)
            {
                for (int i = 0; i < (int)source.width; ++i)
                {
                    SetPixel(destX + i, destY + j, sourcePixels[((int)source.y + j) * sourceWidth + (int)source.x + i]);
                }
            }
        }

        /// <summary>
        /// Does nothing here; Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }
}
