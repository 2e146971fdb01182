namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A player in the ceremony room: id, name, sex, and whether the group welcomes them as a rookie.
    /// </summary>
    public class CeremonyRoomPlayer
    {
        public uint m_nRoleId;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy;
        public bool m_bIsRookie;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_bIsBoy = DataIn.GetBool();
            m_bIsRookie = DataIn.GetBool();
        }
    }
}
