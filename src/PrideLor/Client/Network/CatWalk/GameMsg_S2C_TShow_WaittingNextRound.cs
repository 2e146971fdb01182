/*
 * Decodes a signal with no payload: doDecode reads nothing and returns true, so the message type
 * alone carries meaning.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_WaittingNextRound : GameMsgBase {
        public GameMsg_S2C_TShow_WaittingNextRound()
            : base(GameMsgType.MSG_S2C_TShow_WaittingNextRound) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_WaittingNextRound();
        }
    }
}
