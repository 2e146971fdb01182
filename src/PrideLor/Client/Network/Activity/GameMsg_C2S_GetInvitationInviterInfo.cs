namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the inviter's invitation details; the message has no body.
    /// </summary>
    public class GameMsg_C2S_GetInvitationInviterInfo : GameMsgBase
    {
        public GameMsg_C2S_GetInvitationInviterInfo()
            : base(GameMsgType.MSG_C2S_GetInvitationInviterInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
