/*
 * Encodes a request that carries only its message type; doEncode writes no payload bytes.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_GetRecordListCount : GameMsgBase {
        public GameMsg_C2S_TShow_GetRecordListCount()
            : base(GameMsgType.MSG_C2S_TShow_GetRecordListCount) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
