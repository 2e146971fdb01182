/*
 * Server reply that a password change failed. Decoding reads a single error string, and CreateMsg
 * returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_ChangeWeddingRoomPwdFail : GameMsgBase
    {
        /// <summary>
        /// Empty until doDecode fills it, so it is not null before decoding.
        /// </summary>
        public string m_Error = string.Empty;

        public GameMsg_S2C_ChangeWeddingRoomPwdFail()
            : base(GameMsgType.MSG_S2C_ChangeWeddingRoomPwdFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeWeddingRoomPwdFail();
        }
    }
}
