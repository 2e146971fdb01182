/*
 * Static on/off switch for extra experience; it is off at start and after clearing.
 */
namespace PrideLor.Client.Logic.Activity
{
    public static class ExtraExpData
    {
        public static bool m_ExtraExpOpen = false;

        public static void ClearExtraExpCache()
        {
            m_ExtraExpOpen = false;
        }
    }
}
