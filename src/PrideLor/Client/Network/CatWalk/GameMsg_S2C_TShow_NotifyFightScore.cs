/*
 * Decodes a score notice for one role: the role ID, then m_nTimes and m_nAdditional as one byte
 * each. These are the same two bytes the sync request sends after its room ID.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_NotifyFightScore : GameMsgBase {
        public uint m_nRoleID;
        public byte m_nTimes;
        public byte m_nAdditional;
        public GameMsg_S2C_TShow_NotifyFightScore()
            : base(GameMsgType.MSG_S2C_TShow_NotifyFightScore) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            m_nRoleID = DataIn.GetUInt();
            m_nTimes = DataIn.GetByte();
            m_nAdditional = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_NotifyFightScore();
        }
    }
}
