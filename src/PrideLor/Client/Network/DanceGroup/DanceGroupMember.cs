namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A member of the main player's dance group: who, and their post in it.
    /// </summary>
    public class DanceGroupMember
    {
        public uint m_nRoleId;
        public string m_strRoleName = string.Empty;
        public byte m_nTitle;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nTitle = DataIn.GetByte();
        }
    }
}
