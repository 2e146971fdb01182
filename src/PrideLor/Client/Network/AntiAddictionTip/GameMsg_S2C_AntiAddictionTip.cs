/*
 * Decodes an anti-addiction tip from the server: one length-prefixed string, kept in m_strTipText
 * exactly as sent.
 */
namespace PrideLor.Client.Network.AntiAddictionTip
{
    public class GameMsg_S2C_AntiAddictionTip : GameMsgBase
    {
        public string m_strTipText = string.Empty;

        public GameMsg_S2C_AntiAddictionTip()
            : base(GameMsgType.MSG_S2C_AntiAddictionTip)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strTipText = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AntiAddictionTip();
        }
    }
}
