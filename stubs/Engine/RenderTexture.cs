// Stand-in for the engine's UnityEngine.RenderTexture: pixels a camera clears into and ReadPixels reads.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        internal RenderTexture(int width, int height)
            : base(width, height)
        {
        }

        public static RenderTexture active { get; set; }

        /// <summary>
        /// The depth argument is ignored and no pooling happens, unlike Unity.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return new RenderTexture(width, height);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            temp.DestroyNow();
        }

        public void Release()
        {
            m_Pixels = new Color[width * height];
        }
    }
}
