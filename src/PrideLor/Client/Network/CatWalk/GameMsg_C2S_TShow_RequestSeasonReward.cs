/*
 * Encodes a season reward request; doEncode writes nothing, so only the message type is sent.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_RequestSeasonReward : GameMsgBase {
        public GameMsg_C2S_TShow_RequestSeasonReward()
            : base(GameMsgType.MSG_C2S_TShow_RequestSeasonReward) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
