/*
 * Encodes and decodes one cloth-group piece as a type byte followed by an item uint. DecodeList
 * reads a ushort count and then that many pieces.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// One piece of a cloth group: the cloth slot type and the item id.
    /// </summary>
    public class ClothGroupItemInfo
    {
        public byte m_nType;
        public uint m_nItemID;

        /// <summary>
        /// doEncode and doDecode mirror each other, so changing one side alone breaks the round
        /// trip.
        /// </summary>
        public void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nType);
            DataOut.PutUInt(m_nItemID);
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetByte();
            m_nItemID = DataIn.GetUInt();
        }

        public static List<ClothGroupItemInfo> DecodeList(NetReadBuffer DataIn)
        {
            // Returns a new list on each call. A count of 0 gives an empty list, not null.
            List<ClothGroupItemInfo> list = new List<ClothGroupItemInfo>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ClothGroupItemInfo cloth = new ClothGroupItemInfo();
                cloth.doDecode(DataIn);
                list.Add(cloth);
            }
            return list;
        }
    }
}
