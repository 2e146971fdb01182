namespace PrideLor.Client.Loader
{
    /// <summary>
    /// A finished download as handed to its callbacks; AssetText is null when the download failed.
    /// </summary>
    public class DownLoadPack
    {
        public DownLoadAssetInfo AssetInfo;
        public string AssetText;
        public byte[] AssetBytes;
    }
}
