namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The festival activities: the seconds left of the Christmas activity, counted down by MainLogic.
    /// </summary>
    public static class FestivalData
    {
        public static float m_XmasActivityTime = 0f;

        public static void ClearFestivalDataCache()
        {
            m_XmasActivityTime = 0f;
        }
    }
}
