/*
 * Each entry decodes itself through CAnnounceInfo.doDecode, so this class only handles the
 * version, the count and the order of entries.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The whole announcement list with its version: the version, a ushort count, then each entry.
    /// </summary>
    public class GameMsg_S2C_UpdateAnnouncement : GameMsgBase
    {
        public int m_AnnounceVersion;
        public List<CAnnounceInfo> m_AnnounceList = new List<CAnnounceInfo>();

        public GameMsg_S2C_UpdateAnnouncement()
            : base(GameMsgType.MSG_S2C_UpdateAnnouncement)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_AnnounceVersion = DataIn.GetInt();
            // Clearing first makes a second decode of the same instance replace the list instead
            // of appending to it.
            m_AnnounceList.Clear();
            // A count of 0 leaves the list empty; being a ushort, the count allows at most 65535
            // entries.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                CAnnounceInfo info = new CAnnounceInfo();
                info.doDecode(DataIn);
                m_AnnounceList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateAnnouncement();
        }
    }
}
