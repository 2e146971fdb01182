namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The loading screen: whether it is shown, and the progress, in percent, it shows.
    /// </summary>
    public static class LoadingMgr
    {
        public static void RequestProgressMsg(int progress)
        {
        }

        public static void ShowLoading(bool bShow)
        {
        }
    }
}
