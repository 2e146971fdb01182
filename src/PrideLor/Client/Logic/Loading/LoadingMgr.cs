namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The progress, in percent, that the loading screen shows.
    /// </summary>
    public static class LoadingMgr
    {
        public static int m_nProgress = 0;

        public static void RequestProgressMsg(int progress)
        {
            m_nProgress = progress;
        }
    }
}
