/*
 * Static hooks for loading progress and showing the loading screen; both bodies are empty, so
 * calls change nothing.
 */
namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The loading screen.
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
