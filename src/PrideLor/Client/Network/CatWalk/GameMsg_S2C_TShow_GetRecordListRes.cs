/*
 * Decodes a page of records: current page, total count, then a count-prefixed list of TShowRecord
 * entries. Each entry decodes its own nested groups and rounds from the same buffer.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_GetRecordListRes : GameMsgBase {
        public uint m_nCurPage;
        public uint m_nTotalCount;
        public List<TShowRecord> m_listRecords;

        public GameMsg_S2C_TShow_GetRecordListRes()
            : base(GameMsgType.MSG_S2C_TShow_GetRecordListRes) {
        }
        public override bool doDecode(NetReadBuffer DataIn) {
            m_nCurPage = DataIn.GetUInt();
            m_nTotalCount = DataIn.GetUInt();
            ushort len = DataIn.GetUShort();
            // When the count is zero m_listRecords stays null, not an empty list.
            if (len > 0) {
                m_listRecords = new List<TShowRecord>();
                for (int i = 0; i < len; ++i) {
                    TShowRecord record = new TShowRecord();
                    record.doDecode(DataIn);
                    m_listRecords.Add(record);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_GetRecordListRes();
        }
    }
}
