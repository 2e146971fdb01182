namespace PrideLor.Client.Common
{
    /// <summary>
    /// Fixed names and values of the client.
    /// </summary>
    public static class CommonDef
    {
        public const string SD_ASSETBUNDLE_CONFIGS_VERSION = "ConfigVersion.txt";
        public static readonly string[] SD_ASSETBUNDLE_CONFIGS = { "UIConfig.txt", "SceneConfig.txt", "ClothConfig.txt" };
    }
}
