/*
 * Builds a client request with an empty body: doEncode writes nothing and returns true, so the
 * message type alone carries the meaning.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_RequestEnemyName : GameMsgBase {
        public GameMsg_C2S_TShow_RequestEnemyName()
            : base(GameMsgType.MSG_C2S_TShow_RequestEnemyName) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
