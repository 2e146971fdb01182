/*
 * Server reply that a kick failed, carrying an error type byte and an error string. CreateMsg
 * returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_KickWeddingPlayerFail : GameMsgBase
    {
        public byte m_ErrorType;
        public string m_Error = string.Empty;

        public GameMsg_S2C_KickWeddingPlayerFail()
            : base(GameMsgType.MSG_S2C_KickWeddingPlayerFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The type byte comes before the text; reading them in the other order would parse
            // both wrongly.
            m_ErrorType = DataIn.GetByte();
            m_Error = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_KickWeddingPlayerFail();
        }
    }
}
