/*
 * Encodes a loading-progress sync: the fight room ID as a uint, followed by a single byte holding
 * the loading percent.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_SyncLoading : GameMsgBase {
        public uint m_nFightRoomID;
        public byte m_nLoadingPercent;

        public GameMsg_C2S_TShow_SyncLoading()
            : base(GameMsgType.MSG_C2S_TShow_SyncLoading) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutUInt(m_nFightRoomID);
            DataOut.PutByte(m_nLoadingPercent);
            return true;
        }
    }
}
