namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// The group's contest fight is over; the body is empty.
    /// </summary>
    public class GameMsg_S2C_TShow_NotifyFightEndResult : GameMsgBase {
        public GameMsg_S2C_TShow_NotifyFightEndResult()
            : base(GameMsgType.MSG_S2C_TShow_NotifyFightEndResult) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_NotifyFightEndResult();
        }
    }
}
