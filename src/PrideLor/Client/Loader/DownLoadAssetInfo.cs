namespace PrideLor.Client.Loader
{
    /// <summary>
    /// What a download fetches: its name, its path under the download URL, its kind.
    /// </summary>
    public class DownLoadAssetInfo
    {
        public string m_strName;
        public string m_strPath;
        public DownLoadAssetType m_AssetType;
    }
}
