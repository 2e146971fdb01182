/*
 * Decodes a ushort count followed by that many PlayerHotInfo entries, each decoding itself from
 * the reader, into m_ListPlayerHotInfo.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_DancerVoteInfo : GameMsgBase
    {
        public List<PlayerHotInfo> m_ListPlayerHotInfo = new List<PlayerHotInfo>();

        public GameMsg_S2C_DancerVoteInfo()
            : base(GameMsgType.MSG_S2C_DancerVoteInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first drops entries left from an earlier decode of the same instance.
            m_ListPlayerHotInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                // Each entry is a new object, so list items never alias one another.
                PlayerHotInfo item = new PlayerHotInfo();
                item.doDecode(DataIn);
                m_ListPlayerHotInfo.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DancerVoteInfo();
        }
    }
}
