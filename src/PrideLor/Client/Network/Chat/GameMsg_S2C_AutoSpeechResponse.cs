/*
 * Decodes the reply to an automatic chat send as one flag.
 */
namespace PrideLor.Client.Network.Chat
{
    public class GameMsg_S2C_AutoSpeechResponse : GameMsgBase
    {
        /// <summary>
        /// True when the server reports that the send succeeded; it stays false until doDecode
        /// runs.
        /// </summary>
        public bool m_bSendSuc;

        public GameMsg_S2C_AutoSpeechResponse()
            : base(GameMsgType.MSG_S2C_AutoChatResponse)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bSendSuc = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AutoSpeechResponse();
        }
    }
}
