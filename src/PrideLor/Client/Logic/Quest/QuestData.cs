using System.Collections.Generic;
using PrideLor.Client.Data;
using PrideLor.Client.Network.Quest;

namespace PrideLor.Client.Logic.Quest
{
    /// <summary>
    /// The quest table the server sends in packets.
    /// </summary>
    public static class QuestData
    {
        private static List<byte> s_QuestStaticBin = new List<byte>();

        public static void AddQuest(GameMsg_S2C_GetQuestList msg, ushort roleLevel)
        {
            foreach (KeyValuePair<ushort, EnumQuestState> quest in msg.m_QuestList)
            {
                SetQuestState(quest.Key, (byte)quest.Value);
            }
        }

        // Result 0 is an accepted quest; any other result leaves the quests as they were.
        public static void AddQuest(GameMsg_S2C_AcceptQuestResult msg, ushort roleLevel)
        {
            if (msg.m_nResult == 0)
            {
                SetQuestState(msg.m_nQuestID, (byte)EnumQuestState.QuestAccepted);
            }
        }

        public static void SetQuestState(ushort questID, byte state)
        {
        }

        public static void SetQuestState(ushort questID, byte state, List<uint> targets, string jsonProgress)
        {
            SetQuestState(questID, state);
        }

        public static void UpdateNewQuestCount(ushort questCount)
        {
        }

        /// <summary>
        /// Gathers the quest table's packets; the last one loads the whole table.
        /// </summary>
        public static void RecvQuestData(byte[] binData, bool bLastPack)
        {
            s_QuestStaticBin.AddRange(binData);
            if (bLastPack)
            {
                new CQuestDataLoader().LoadDataFromBuffer(s_QuestStaticBin.ToArray());
                s_QuestStaticBin.Clear();
            }
        }

        public static void ClearQuestStaticBinData()
        {
            s_QuestStaticBin.Clear();
        }

        public static void ClearQuestCache()
        {
        }
    }
}
