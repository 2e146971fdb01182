namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A room member: who it is, its part, seat and state, whether it hosts, its team and VIP state.
    /// </summary>
    public class RoomPlayerInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy;
        public byte m_nRoleType;
        public byte m_nRolePos;
        public byte m_nRoleState;
        public bool m_bIsHost;
        public byte m_nTeamColor;
        public bool m_bIsVIP;
        public int m_nVIPLevel;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_bIsBoy = DataIn.GetBool();
            m_nRoleType = DataIn.GetByte();
            m_nRolePos = DataIn.GetByte();
            m_nRoleState = DataIn.GetByte();
            m_bIsHost = DataIn.GetBool();
            m_nTeamColor = DataIn.GetByte();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetInt();
        }
    }
}
