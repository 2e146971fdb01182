/*
 * Static id and remaining time of the current studio; DestroyStudio zeroes both.
 */
namespace PrideLor.Client.Logic.Studio
{
    public static class StudioData
    {
        public static uint m_StudioId = 0;
        public static float m_StudioTimeRemain = 0.0f;

        public static void DestroyStudio()
        {
            m_StudioId = 0;
            m_StudioTimeRemain = 0.0f;
        }
    }
}
