/*
 * Writes and reads one show outfit: group id byte, signed score, then its clothes, with doEncode
 * writing the first two in the order doDecode reads them.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// A show outfit: its group id, its score, then its clothes.
    /// </summary>
    public class TShowClothGroup
    {
        public byte m_nGroupID;
        public int m_nScore;
        public List<ClothGroupItemInfo> m_listClothes = new List<ClothGroupItemInfo>();

        public void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nGroupID);
            DataOut.PutInt(m_nScore);
            // The count is cast to ushort, so 65536 clothes would write 0 while still writing
            // every item.
            DataOut.PutUShort((ushort)m_listClothes.Count);
            foreach (ClothGroupItemInfo cloth in m_listClothes)
            {
                cloth.doEncode(DataOut);
            }
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nGroupID = DataIn.GetByte();
            m_nScore = DataIn.GetInt();
            // Replaces the list object instead of clearing it, so a list taken earlier keeps its
            // old contents.
            m_listClothes = ClothGroupItemInfo.DecodeList(DataIn);
        }
    }
}
