namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A dancer of a stage room: id, name and sex.
    /// </summary>
    public class StageRoomPlayerInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_bIsBoy = DataIn.GetBool();
        }
    }
}
