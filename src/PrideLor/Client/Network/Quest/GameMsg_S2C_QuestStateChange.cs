/*
 * Decodes one quest's change: its ushort ID, a state byte, a ushort count with that many uint
 * target values, and last a progress text as a prefixed string.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_QuestStateChange : GameMsgBase
    {
        public ushort m_nQuestID;
        /// <summary>
        /// Kept as a raw byte rather than EnumQuestState, so any value is held exactly as sent.
        /// </summary>
        public byte m_nState;
        public List<uint> m_QuestTargetSend = new List<uint>();
        public string m_strJsonProgress = string.Empty;

        public GameMsg_S2C_QuestStateChange()
            : base(GameMsgType.MSG_S2C_QuestStateChanged)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuestID = DataIn.GetUShort();
            m_nState = DataIn.GetByte();
            // Cleared before the count is read, so a reused instance keeps only this message's
            // targets; a count of 0 leaves the list empty.
            m_QuestTargetSend.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_QuestTargetSend.Add(DataIn.GetUInt());
            }
            // Read only after all the targets because it follows them in the data.
            m_strJsonProgress = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuestStateChange();
        }
    }
}
