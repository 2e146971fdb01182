namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to inviting a player into the dance group, an EInviteDanceGroupMemberResult.
    /// </summary>
    public class GameMsg_S2C_InviteDanceGroupMemberResult : GameMsgBase
    {
        public ushort m_nError;

        public GameMsg_S2C_InviteDanceGroupMemberResult()
            : base(GameMsgType.MSG_S2C_InviteDanceGroupMemberResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InviteDanceGroupMemberResult();
        }
    }
}
