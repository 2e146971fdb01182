/*
 * Decodes a loading-timeout notice whose only payload is one role ID, read as a uint.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_LoadingTimeout : GameMsgBase {
        public uint m_nRoleID;
        public GameMsg_S2C_TShow_LoadingTimeout()
            : base(GameMsgType.MSG_S2C_TShow_LoadingTimeout) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            m_nRoleID = DataIn.GetUInt();
            return true;
        }

        /// <summary>
        /// Returns an empty instance that doDecode fills.
        /// </summary>
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_LoadingTimeout();
        }
    }
}
