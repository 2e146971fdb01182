/*
 * Encodes a period reward request that has no payload beyond its message type.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_RequestPeriodReward : GameMsgBase {
        public GameMsg_C2S_TShow_RequestPeriodReward()
            : base(GameMsgType.MSG_C2S_TShow_RequestPeriodReward) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
