namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dancer and the team it dances for.
    /// </summary>
    public class RoleRoomTeamInfo
    {
        public uint m_nRoleID;
        public byte m_eRoomTeamColor;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_eRoomTeamColor = DataIn.GetByte();
        }
    }
}
