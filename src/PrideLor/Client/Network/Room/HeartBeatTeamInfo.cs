namespace PrideLor.Client.Network.Room
{
    public class HeartBeatTeamInfo
    {
        public uint m_nRoleID;
        public uint m_nPartnerRoleID;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nPartnerRoleID = DataIn.GetUInt();
        }
    }
}
