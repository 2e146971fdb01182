namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Invites a player into the local player's dance group.
    /// </summary>
    public class GameMsg_C2S_InviteDanceGroupMember : GameMsgBase
    {
        public uint m_RoleID;

        public GameMsg_C2S_InviteDanceGroupMember()
            : base(GameMsgType.MSG_C2S_InviteDanceGroupMember)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
            return true;
        }
    }
}
