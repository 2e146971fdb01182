namespace PrideLor.Client.Loader
{
    public enum DownLoadAssetType : byte
    {
        ConfigVersion,  // the version file of the resource configs
        AssetConfig,    // a resource config, kept in the server version folder once fetched
    }
}
