/*
 * Server message listing where VIP can be opened from, as a ushort count followed by that many
 * single bytes. The list is cleared first, so a count of 0 leaves it empty.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_GetOpenVipFrom : GameMsgBase
    {
        public List<byte> m_ListOpenVipFrom = new List<byte>();

        public GameMsg_S2C_GetOpenVipFrom()
            : base(GameMsgType.MSG_S2C_GetOpenVipFrom)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ListOpenVipFrom.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_ListOpenVipFrom.Add(DataIn.GetByte());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetOpenVipFrom();
        }
    }
}
