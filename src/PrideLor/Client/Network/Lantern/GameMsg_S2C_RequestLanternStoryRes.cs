/*
 * Decodes a lantern story: three bytes for kind, zone and stage, then two lists of length-prefixed
 * UTF-8 strings, NPC names first and lines second, each preceded by its own ushort count.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A story of a zone or stage: its kind, where it is, then its NPCs and lines.
    /// </summary>
    public class GameMsg_S2C_RequestLanternStoryRes : GameMsgBase
    {
        public byte m_StoryType;
        public byte m_ZoneID;
        public byte m_StageID;
        public List<string> m_NpcList = new List<string>();
        public List<string> m_LineList = new List<string>();

        public GameMsg_S2C_RequestLanternStoryRes()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_StoryType = DataIn.GetByte();
            m_ZoneID = DataIn.GetByte();
            m_StageID = DataIn.GetByte();
            // Each list is cleared before its count is read, so a second decode replaces the list
            // rather than extending it.
            m_NpcList.Clear();
            ushort npcListCount = DataIn.GetUShort();
            for (int i = 0; i < npcListCount; ++i)
            {
                // A count of 0 reads nothing more for that list and leaves it empty.
                m_NpcList.Add(DataIn.GetPerfixString());
            }
            m_LineList.Clear();
            // The two counts are read independently, and nothing here pairs an NPC entry with a
            // line entry by index.
            ushort lineListCount = DataIn.GetUShort();
            for (int i = 0; i < lineListCount; ++i)
            {
                m_LineList.Add(DataIn.GetPerfixString());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestLanternStoryRes();
        }
    }
}
