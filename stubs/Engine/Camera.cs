// Stand-in for the engine's UnityEngine.Camera. Nothing is drawn: Render only runs the clear pass,
// filling its viewport of the target (or of the screen) with the background colour.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public float depth;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public int cullingMask = -1;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 1f;

        /// <summary>
        /// An orthographic, unrotated view: orthographicSize is half the view's height in world units;
        /// z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            float halfHeight = Screen.height / 2f;
            float halfWidth = Screen.width / 2f;
            return new Vector3(halfWidth + offset.x / orthographicSize * halfHeight, halfHeight + offset.y / orthographicSize * halfHeight, offset.z);
        }

        public void Render()
        {
            if (clearFlags != CameraClearFlags.Skybox && clearFlags != CameraClearFlags.SolidColor)
            {
                return;
            }
            int width = targetTexture != null ? targetTexture.width : Screen.width;
            int height = targetTexture != null ? targetTexture.height : Screen.height;
            Color[] pixels = targetTexture != null ? targetTexture.m_Pixels : Screen.s_Pixels;
            for (int y = (int)(rect.y * height); y < (int)((rect.y + rect.height) * height); ++y)
            {
                for (int x = (int)(rect.x * width); x < (int)((rect.x + rect.width) * width); ++x)
                {
                    pixels[y * width + x] = backgroundColor;
                }
            }
        }
    }
}
