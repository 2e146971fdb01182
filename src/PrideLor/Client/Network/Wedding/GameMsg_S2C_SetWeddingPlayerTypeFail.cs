/*
 * Server reply that assigning a wedding role failed; it is decoded into one error string.
 * CreateMsg returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_SetWeddingPlayerTypeFail : GameMsgBase
    {
        /// <summary>
        /// Empty until decoded, so it is not null before doDecode runs.
        /// </summary>
        public string m_Error = string.Empty;

        public GameMsg_S2C_SetWeddingPlayerTypeFail()
            : base(GameMsgType.MSG_S2C_SetWeddingPlayerTypeFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SetWeddingPlayerTypeFail();
        }
    }
}
