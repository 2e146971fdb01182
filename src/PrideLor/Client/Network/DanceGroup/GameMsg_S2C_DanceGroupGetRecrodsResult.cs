/*
 * Decodes a counted list of dance group records, each a new DanceGroupRecordsInfo that reads its
 * own fields. The protected constructor lets a subclass reuse this decoding under another message
 * type.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupGetRecrodsResult : GameMsgBase
    {
        public List<DanceGroupRecordsInfo> m_recordList = new List<DanceGroupRecordsInfo>();

        public GameMsg_S2C_DanceGroupGetRecrodsResult()
            : base(GameMsgType.MSG_S2C_DanceGroupGetRecrodsResult)
        {
        }

        protected GameMsg_S2C_DanceGroupGetRecrodsResult(GameMsgType msgType)
            : base(msgType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_recordList.Clear();
            // A ushort count comes first, and a count of 0 yields an empty list. Each record must
            // consume exactly its own bytes, or the next record starts at the wrong offset.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                DanceGroupRecordsInfo record = new DanceGroupRecordsInfo();
                record.doDecode(DataIn);
                m_recordList.Add(record);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupGetRecrodsResult();
        }
    }
}
