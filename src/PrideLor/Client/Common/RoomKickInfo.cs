namespace PrideLor.Client.Common
{
    /// <summary>
    /// Who kicked the player out of a room, for the room kick window.
    /// </summary>
    public struct RoomKickInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName;
        public bool m_bIsVIP;
        public int m_nVIPLevel;
    }
}
