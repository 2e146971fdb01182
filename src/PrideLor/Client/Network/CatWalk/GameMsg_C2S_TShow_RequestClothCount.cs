/*
 * Builds a client request with an empty body: doEncode writes nothing and returns true, so the
 * message type alone carries the meaning.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_RequestClothCount : GameMsgBase {
        public GameMsg_C2S_TShow_RequestClothCount()
            : base(GameMsgType.MSG_C2S_TShow_RequestClothCount) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
