/*
 * Decodes the storage box as pairs of item id and count. Each pair fills a dictionary keyed by the
 * uint item id.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The fairy land storage box: the items (id, count) the group has won.
    /// </summary>
    public class GameMsg_S2C_FairyStorageBoxInfo : GameMsgBase
    {
        public Dictionary<uint, ushort> m_DicItems = new Dictionary<uint, ushort>();

        public GameMsg_S2C_FairyStorageBoxInfo()
            : base(GameMsgType.MSG_S2C_FAIRYLAND_STORAGEBOX_INFO)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                uint itemId = DataIn.GetUInt();
                // Assigning by key means that a repeated item id keeps the last count sent. For
                // example, the pairs (7, 2) and then (7, 5) leave item 7 mapped to 5.
                m_DicItems[itemId] = DataIn.GetUShort();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyStorageBoxInfo();
        }
    }
}
