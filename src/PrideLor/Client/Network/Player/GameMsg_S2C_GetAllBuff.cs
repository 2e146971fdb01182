/*
 * Decodes a ushort count followed by that many buff entries into m_ListBuffData, and each entry is
 * read by BuffData.doDecode from the same reader.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Player
{
    public class GameMsg_S2C_GetAllBuff : GameMsgBase
    {
        public List<BuffData> m_ListBuffData = new List<BuffData>();

        public GameMsg_S2C_GetAllBuff()
            : base(GameMsgType.MSG_S2C_GetAllBuff)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first means a reused instance holds only this message's entries and none
            // left from an earlier decode.
            m_ListBuffData.Clear();
            // A count of 0 leaves the list empty, and the count can be at most 65535.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                BuffData item = new BuffData();
                item.doDecode(DataIn);
                m_ListBuffData.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetAllBuff();
        }
    }
}
