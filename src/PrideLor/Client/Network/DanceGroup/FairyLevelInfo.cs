namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A fairy land level: its song and the target and best score of the group.
    /// </summary>
    public class FairyLevelInfo
    {
        public int m_nLevelId = 0;
        public ushort m_nSongId = 0;
        public byte m_nSongMode = 0;
        public byte m_nSongLevel = 0;
        public uint m_nTargetScore = 0;
        public uint m_nScore = 0;
    }
}
