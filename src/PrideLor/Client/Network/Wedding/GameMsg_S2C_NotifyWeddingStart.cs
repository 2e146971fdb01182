namespace PrideLor.Client.Network.Wedding
{
    /// <summary>
    /// The wedding in the room the player is in begins; the message has no body.
    /// </summary>
    public class GameMsg_S2C_NotifyWeddingStart : GameMsgBase
    {
        public GameMsg_S2C_NotifyWeddingStart()
            : base(GameMsgType.MSG_S2C_NotifyWeddingStart)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyWeddingStart();
        }
    }
}
