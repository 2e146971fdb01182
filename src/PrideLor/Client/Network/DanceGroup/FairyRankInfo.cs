namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A row of a fairy land rank list.
    /// </summary>
    public class FairyRankInfo
    {
        public string m_strName = string.Empty;
        public uint m_nScore = 0;
    }
}
