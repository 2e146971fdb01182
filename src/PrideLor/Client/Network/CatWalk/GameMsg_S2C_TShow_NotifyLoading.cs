/*
 * Decodes another role's loading progress: a uint role ID followed by one byte of loading percent,
 * the same trailing byte the loading sync request writes.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_NotifyLoading : GameMsgBase {
        public uint m_nRoleID;
        public byte m_nLoadingPercent;
        public GameMsg_S2C_TShow_NotifyLoading()
            : base(GameMsgType.MSG_S2C_TShow_NotifyLoading) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            m_nRoleID = DataIn.GetUInt();
            m_nLoadingPercent = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_NotifyLoading();
        }
    }
}
