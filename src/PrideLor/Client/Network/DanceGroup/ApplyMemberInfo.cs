namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A player asking to join the main player's dance group.
    /// </summary>
    public class ApplyMemberInfo
    {
        public uint m_nRoleId;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            DataIn.GetPerfixString();
        }
    }
}
