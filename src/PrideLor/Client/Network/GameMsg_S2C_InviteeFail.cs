/*
 * Carries the error text for a failed invitation. doDecode reads one string into m_strError and
 * always returns true.
 */
namespace PrideLor.Client.Network
{
    public class GameMsg_S2C_InviteeFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_InviteeFail()
            : base(GameMsgType.MSG_S2C_InviteeFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The single string is the whole payload.
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InviteeFail();
        }
    }
}
