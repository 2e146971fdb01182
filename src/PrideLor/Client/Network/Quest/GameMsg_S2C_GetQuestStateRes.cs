/*
 * Decodes a ushort count followed by that many pairs of ushort quest ID and state byte into
 * m_QuestState, keyed by quest ID.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_GetQuestStateRes : GameMsgBase
    {
        public Dictionary<ushort, EnumQuestState> m_QuestState = new Dictionary<ushort, EnumQuestState>();

        public GameMsg_S2C_GetQuestStateRes()
            : base(GameMsgType.MSG_S2C_GetQuestStateRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first drops entries left from an earlier decode of the same instance.
            m_QuestState.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ushort questID = DataIn.GetUShort();
                // A repeated quest ID overwrites the earlier one, so the last state wins, and
                // bytes outside the enum's values are kept unchecked.
                m_QuestState[questID] = (EnumQuestState)DataIn.GetByte();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetQuestStateRes();
        }
    }
}
