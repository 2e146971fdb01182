namespace PrideLor.Client.Network.Room
{
    public class HeartBeatMarkInfo
    {
        public uint m_nRoleID;
        public uint m_nMark;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nMark = DataIn.GetUInt();
        }
    }
}
