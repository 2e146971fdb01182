/*
 * Encodes a reward claim whose whole payload is one log ID string written with PutString.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_GetReward : GameMsgBase {
        public string m_strLogID;
        public GameMsg_C2S_TShow_GetReward()
            : base(GameMsgType.MSG_C2S_TShow_GetReward) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutString(m_strLogID);
            return true;
        }
    }
}
