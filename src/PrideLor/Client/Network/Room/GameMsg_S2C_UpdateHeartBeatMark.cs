/*
 * Server message holding a ushort-counted list of HeartBeatMarkInfo entries, sent under the
 * MSG_S2C_UpdateSweetValue type. Each entry decodes its own bytes in turn, so the reads stay in
 * step with the count.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_UpdateHeartBeatMark : GameMsgBase
    {
        public List<HeartBeatMarkInfo> m_HeartBeatMarkInfo = new List<HeartBeatMarkInfo>();

        public GameMsg_S2C_UpdateHeartBeatMark()
            : base(GameMsgType.MSG_S2C_UpdateSweetValue)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Cleared first so that decoding into a reused message replaces the list instead of
            // appending to it.
            m_HeartBeatMarkInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                HeartBeatMarkInfo item = new HeartBeatMarkInfo();
                item.doDecode(DataIn);
                m_HeartBeatMarkInfo.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateHeartBeatMark();
        }
    }
}
