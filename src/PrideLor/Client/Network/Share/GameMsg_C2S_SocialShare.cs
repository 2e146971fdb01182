namespace PrideLor.Client.Network.Share
{
    /// <summary>
    /// Tells the server the player shared; the message has no body.
    /// </summary>
    public class GameMsg_C2S_SocialShare : GameMsgBase
    {
        public GameMsg_C2S_SocialShare()
            : base(GameMsgType.MSG_C2S_SocialShare)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
