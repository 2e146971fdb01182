namespace PrideLor.Client.Network.Wedding
{
    /// <summary>
    /// A guest of a wedding room: role id, name, sex, and the guest type the host gave.
    /// </summary>
    public class WeddingRoomPlayer
    {
        public uint m_RoleId;
        public string m_strRoleName = string.Empty;
        public byte m_nSex;
        public byte m_PlayerType;

        public void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nSex = DataIn.GetByte();
            m_PlayerType = DataIn.GetByte();
        }
    }
}
