/*
 * Encodes a fight-score sync: the room ID as a uint, then m_nTimes and m_nAdditional as one byte
 * each, in that order.
 */
using System;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_SyncFightScore : GameMsgBase {
        public UInt32 m_nFightRoomID;
        public byte m_nTimes;
        public byte m_nAdditional;

        public GameMsg_C2S_TShow_SyncFightScore()
            : base(GameMsgType.MSG_C2S_TShow_SyncFightScore) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutUInt(m_nFightRoomID);
            DataOut.PutByte(m_nTimes);
            DataOut.PutByte(m_nAdditional);
            return true;
        }
    }
}
