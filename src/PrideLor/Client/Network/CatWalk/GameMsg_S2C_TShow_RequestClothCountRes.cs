/*
 * Decodes the show's two cloth counts, ours then the rival's, each read as an unsigned 16-bit
 * value and kept as a short.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_RequestClothCountRes : GameMsgBase {
        public short m_nOurCount;
        public short m_nEnemyCount;
        public GameMsg_S2C_TShow_RequestClothCountRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestClothCountRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            // The cast wraps values above 32767 in an unchecked context, so 65535 arrives as -1.
            m_nOurCount = (short)DataIn.GetUShort();
            m_nEnemyCount = (short)DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_RequestClothCountRes();
        }
    }
}
