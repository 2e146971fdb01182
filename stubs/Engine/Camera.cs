// Stand-in for the engine's UnityEngine.Camera: Render only clears its viewport with the background colour.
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
        public float fieldOfView = 60.0f;

        /// <summary>
        /// Screen pixels (z: distance ahead) of a world point, looking along +z (transforms do not rotate here).
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            float halfHeight = HalfHeightAt(d.z);
            float width = Screen.width * rect.width;
            float height = Screen.height * rect.height;
            float aspect = width / height;
            return new Vector3((d.x / (halfHeight * aspect) + 1) * 0.5f * width + rect.x * Screen.width,
                (d.y / halfHeight + 1) * 0.5f * height + rect.y * Screen.height, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeightAt(position.z);
            float width = Screen.width * rect.width;
            float height = Screen.height * rect.height;
            float aspect = width / height;
            Vector3 d = new Vector3(((position.x - rect.x * Screen.width) / width * 2 - 1) * halfHeight * aspect,
                ((position.y - rect.y * Screen.height) / height * 2 - 1) * halfHeight, position.z);
            return transform.position + d;
        }

        private float HalfHeightAt(float distance)
        {
            return distance * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360.0);
        }

        public void Render()
        {
            // The Skybox flag also fills with backgroundColor here, where Unity draws the scene's
            // skybox. Other flags leave the pixels as they were.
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
