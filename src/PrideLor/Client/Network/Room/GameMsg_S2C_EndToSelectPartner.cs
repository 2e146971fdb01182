/*
 * Decodes a ushort count followed by that many HeartBeatTeamInfo entries, each decoding itself
 * from the reader, into m_HBTeamInfo.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_EndToSelectPartner : GameMsgBase
    {
        public List<HeartBeatTeamInfo> m_HBTeamInfo = new List<HeartBeatTeamInfo>();

        public GameMsg_S2C_EndToSelectPartner()
            : base(GameMsgType.MSG_S2C_EndToSelectPartner)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first keeps teams from an earlier decode out of the list, and a count of 0
            // leaves it empty.
            m_HBTeamInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                HeartBeatTeamInfo item = new HeartBeatTeamInfo();
                item.doDecode(DataIn);
                m_HBTeamInfo.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EndToSelectPartner();
        }
    }
}
