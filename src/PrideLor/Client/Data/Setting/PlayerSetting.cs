namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The player's own settings.
    /// </summary>
    public static class PlayerSetting
    {
        // 0: ask before downloading on a network other than wifi.
        public static int AutoDownLoadNetWorkSetting { get; set; }

        public static bool OpenWorldMapGyro { get; set; }
    }
}
