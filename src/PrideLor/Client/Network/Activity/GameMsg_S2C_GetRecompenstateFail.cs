/*
 * Decodes the server's refusal of a Recompenstate request; its one string goes into m_strError,
 * which starts empty so readers never see null.
 */
namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_GetRecompenstateFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_GetRecompenstateFail()
            : base(GameMsgType.MSG_S2C_GetRecompenstateFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRecompenstateFail();
        }
    }
}
