/*
 * Carries the server's error text when accepting a friend application fails. doDecode reads one
 * string into m_strError and always returns true.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_AcceptApplicationFail : GameMsgBase
    {
        /// <summary>
        /// Starts empty, so readers see a non-null value before any decode.
        /// </summary>
        public string m_strError = string.Empty;

        public GameMsg_S2C_AcceptApplicationFail()
            : base(GameMsgType.MSG_S2C_AcceptApplicationFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AcceptApplicationFail();
        }
    }
}
