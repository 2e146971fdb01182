/*
 * Decodes the answer to accepting an invitation as one unsigned 16-bit code.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to accepting a dance group invitation, an EAcceptDanceGroupMemberResult.
    /// </summary>
    public class GameMsg_S2C_AcceptDanceGroupMemberInvitationResult : GameMsgBase
    {
        /// <summary>
        /// Held as a raw ushort rather than as the enum, so callers cast it before comparing.
        /// </summary>
        public ushort m_nError;

        public GameMsg_S2C_AcceptDanceGroupMemberInvitationResult()
            : base(GameMsgType.MSG_S2C_AcceptDanceGroupMemberInvitationResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AcceptDanceGroupMemberInvitationResult();
        }
    }
}
