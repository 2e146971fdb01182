/*
 * Decodes one friend record that several friend messages share. It reads eight fields from the
 * buffer in a fixed order, and that order is the wire layout.
 */
namespace PrideLor.Client.Network.Friend
{
    public class FriendMsgInfo
    {
        public uint m_nRoleID;
        public string m_strName = string.Empty;
        public byte m_nSex;
        public byte m_nRelationType;
        public byte m_bCallBy;
        public byte m_bCallTo;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;

        public void doDecode(NetReadBuffer DataIn)
        {
            // Moving any read shifts every later field. The two call fields are read as raw bytes,
            // not as bools.
            m_nRoleID = DataIn.GetUInt();
            m_strName = DataIn.GetPerfixString();
            m_nSex = DataIn.GetByte();
            m_nRelationType = DataIn.GetByte();
            m_bCallBy = DataIn.GetByte();
            m_bCallTo = DataIn.GetByte();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
        }
    }
}
