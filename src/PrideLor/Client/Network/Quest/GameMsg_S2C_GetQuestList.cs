/*
 * Decodes a ushort count followed by that many pairs, each a ushort quest ID and one state byte,
 * into a map keyed by quest ID.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_GetQuestList : GameMsgBase
    {
        public Dictionary<ushort, EnumQuestState> m_QuestList = new Dictionary<ushort, EnumQuestState>();

        public GameMsg_S2C_GetQuestList()
            : base(GameMsgType.MSG_S2C_GetQuestListResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first keeps states from an earlier decode out of this one.
            m_QuestList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ushort questID = DataIn.GetUShort();
                // Indexer assignment means a repeated ID keeps its last state: for example, pairs
                // (5,1) and (5,2) leave 5 as QuestCompleted. The cast is unchecked, so byte values
                // other than 1 and 2 are stored as they come.
                m_QuestList[questID] = (EnumQuestState)DataIn.GetByte();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetQuestList();
        }
    }
}
