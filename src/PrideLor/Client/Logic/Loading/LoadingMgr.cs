namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The loading screen: whether it is shown, and the progress, in percent, it shows.
    /// </summary>
    public static class LoadingMgr
    {
        public static int m_nProgress = 0;
        public static bool m_bShowLoading = false;

        public static void RequestProgressMsg(int progress)
        {
            m_nProgress = progress;
        }

        public static void ShowLoading(bool bShow)
        {
            m_bShowLoading = bShow;
        }
    }
}
