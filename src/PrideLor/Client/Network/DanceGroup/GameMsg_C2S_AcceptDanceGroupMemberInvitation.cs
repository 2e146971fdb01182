/*
 * Builds the acceptance of a group invitation: the group id as an unsigned 32-bit value, then the
 * inviter's name as a string.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Accepts an invitation into a dance group.
    /// </summary>
    public class GameMsg_C2S_AcceptDanceGroupMemberInvitation : GameMsgBase
    {
        public uint m_DanceGroupId;
        public string m_InviterName = string.Empty;

        public GameMsg_C2S_AcceptDanceGroupMemberInvitation()
            : base(GameMsgType.MSG_C2S_AcceptDanceGroupMemberInvitation)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The id is written before the name; swapping them changes the bytes sent.
            DataOut.PutUInt(m_DanceGroupId);
            DataOut.PutString(m_InviterName);
            return true;
        }
    }
}
