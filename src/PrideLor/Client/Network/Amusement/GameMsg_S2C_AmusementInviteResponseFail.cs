/*
 * Decodes a failed reply to an amusement invitation. The body is one length-prefixed string, which
 * doDecode reads into m_strError.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_AmusementInviteResponseFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_AmusementInviteResponseFail()
            : base(GameMsgType.MSG_S2C_AmuseInviteeFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AmusementInviteResponseFail();
        }
    }
}
