namespace PrideLor.Client.Network.Room
{
    public class PlayerHotInfo
    {
        public uint m_nRoleID;
        public uint m_nHotValue;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nHotValue = DataIn.GetUInt();
        }
    }
}
