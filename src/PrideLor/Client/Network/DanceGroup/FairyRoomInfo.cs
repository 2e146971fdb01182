namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A fairy land room in the lobby list.
    /// </summary>
    public class FairyRoomInfo
    {
        public uint m_nRoomId = 0;
        public string m_strName = string.Empty;
        public byte m_nPlayerCount = 0;
    }
}
