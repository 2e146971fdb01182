/*
 * Decodes a buff removal reply: an error text as a prefixed string, then a ushort m_GeneId, read
 * in that order.
 */
namespace PrideLor.Client.Network.Player
{
    public class GameMsg_S2C_UnApplyBuff : GameMsgBase
    {
        /// <summary>
        /// Empty until decoded, so callers never see null here.
        /// </summary>
        public string m_strError = string.Empty;
        public ushort m_GeneId;

        public GameMsg_S2C_UnApplyBuff()
            : base(GameMsgType.MSG_S2C_UnApplyBuff)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            m_GeneId = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UnApplyBuff();
        }
    }
}
