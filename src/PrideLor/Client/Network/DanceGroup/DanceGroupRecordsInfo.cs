namespace PrideLor.Client.Network.DanceGroup
{
    public class DanceGroupRecordsInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public uint m_nRecordTime;
        public string m_strRecord = string.Empty;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nRecordTime = DataIn.GetUInt();
            m_strRecord = DataIn.GetPerfixString();
        }
    }
}
