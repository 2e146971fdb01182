/*
 * Encodes a request for a fight room's data; the payload is the room ID as a single uint.
 */
using System;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_RequestFightData : GameMsgBase {
        public UInt32 m_nFightRoomID;

        public GameMsg_C2S_TShow_RequestFightData()
            : base(GameMsgType.MSG_C2S_TShow_RequestFightData) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            DataOut.PutUInt(m_nFightRoomID);
            return true;
        }
    }
}
