namespace PrideLor.Client.Common
{
    /// <summary>
    /// Platform sign-in state: a switch of player under way, and the PUID of the last login request.
    /// </summary>
    public static class ThirdPlatformFlag
    {
        public static bool s_bSwitchPlayer;
        public static bool s_bTWSwitchPlayer;
        public static string s_strTWUserBindState = string.Empty;
        public static string s_PUID = string.Empty;
    }
}
