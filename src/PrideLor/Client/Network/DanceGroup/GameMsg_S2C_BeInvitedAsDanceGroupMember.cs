/*
 * Decodes an invitation: the inviter's name, the group id, then the group's name, two prefixed
 * strings around an unsigned 32-bit id.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The main player is invited into a dance group.
    /// </summary>
    public class GameMsg_S2C_BeInvitedAsDanceGroupMember : GameMsgBase
    {
        public string m_InviterName = string.Empty;
        public uint m_DanceGroupId;
        public string m_DanceGroupName = string.Empty;

        public GameMsg_S2C_BeInvitedAsDanceGroupMember()
            : base(GameMsgType.MSG_S2C_BeInvitedAsDanceGroupMember)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Here the name comes before the id, the reverse of
            // GameMsg_C2S_AcceptDanceGroupMemberInvitation, which writes the id first.
            m_InviterName = DataIn.GetPerfixString();
            m_DanceGroupId = DataIn.GetUInt();
            m_DanceGroupName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BeInvitedAsDanceGroupMember();
        }
    }
}
