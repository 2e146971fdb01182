/*
 * Decodes the mall entry reply: a tip title and a tip text, both length-prefixed UTF-8 strings,
 * read in that order.
 */
namespace PrideLor.Client.Network.Mall
{
    public class GameMsg_S2C_EnterMallRes : GameMsgBase
    {
        public string m_strMallTipTitle = string.Empty;
        public string m_strMallTip = string.Empty;

        public GameMsg_S2C_EnterMallRes()
            : base(GameMsgType.MSG_S2C_MALL_EnterMallRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The title comes before the text on the wire, so swapping the two reads would swap
            // the two strings.
            m_strMallTipTitle = DataIn.GetPerfixString();
            m_strMallTip = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterMallRes();
        }
    }
}
