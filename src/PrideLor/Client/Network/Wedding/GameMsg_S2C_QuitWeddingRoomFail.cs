/*
 * Server reply that leaving the wedding room failed, carrying an error type byte and an error
 * string. CreateMsg returns a new instance for each message.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Data;

namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_QuitWeddingRoomFail : GameMsgBase
    {
        public byte m_ErrorType;
        public string m_Error = string.Empty;
        
        public GameMsg_S2C_QuitWeddingRoomFail()
            : base(GameMsgType.MSG_S2C_QuitWeddingRoomFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The type byte comes before the text; reading them in the other order misparses both.
            m_ErrorType = DataIn.GetByte();
            m_Error = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitWeddingRoomFail();
        }
    }
}
