namespace PrideLor.Client.Common
{
    /// <summary>
    /// Fixed names and values of the client.
    /// </summary>
    public static class CommonDef
    {
        public const string SD_ASSETBUNDLE_CONFIGS_VERSION = "ConfigVersion.txt";
        // Vertical sync counts: every second screen refresh while idle, every refresh while dancing.
        public const int GAMESETTING_IDLE_VSYNC = 2;
        public const int GAMESETTING_PLAY_VSYNC = 1;
        public const string ROOMSCENENAME = "stage_room";
        public const string CATWALK_MAIN_SCENENAME = "stage_catwalk_main";
        public const string CATWALK_PK_SCENENAME = "stage_catwalk_pk";
        public const string s_CATWALKOSU = "catwalk_osu.txt";
        public static readonly string[] SD_ASSETBUNDLE_CONFIGS = { "UIConfig.txt", "SceneConfig.txt", "ClothConfig.txt" };
    }
}
