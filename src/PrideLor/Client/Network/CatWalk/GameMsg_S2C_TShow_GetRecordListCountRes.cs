/*
 * Decodes a reply holding one uint, the total number of records, into m_nTotalCount.
 */
using System;
using UnityEngine;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_GetRecordListCountRes : GameMsgBase {
        public UInt32 m_nTotalCount;

        public GameMsg_S2C_TShow_GetRecordListCountRes()
            : base(GameMsgType.MSG_S2C_TShow_GetRecordListCountRes) {
        }
        public override bool doDecode(NetReadBuffer DataIn) {
            m_nTotalCount = DataIn.GetUInt();
            Debug.LogError(m_nTotalCount);
            return true;
        }

        /// <summary>
        /// Returns an empty instance that doDecode fills.
        /// </summary>
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_GetRecordListCountRes();
        }
    }
}
