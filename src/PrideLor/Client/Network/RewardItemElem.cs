using System.Collections.Generic;
namespace PrideLor.Client.Network
{
    /// <summary>
    /// One rewarded item: id, count and its valid time (-1 for ever).
    /// </summary>
    public class RewardItemElem
    {
        public uint m_nItemID;
        public ushort m_nCount;
        public int m_nMatune;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nItemID = DataIn.GetUInt();
            m_nCount = DataIn.GetUShort();
            m_nMatune = DataIn.GetInt();
        }

        /// <summary>
        /// A ushort count, then the items; the list is refilled.
        /// </summary>
        public static void DecodeList(NetReadBuffer DataIn, List<RewardItemElem> list)
        {
            list.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                list.Add(item);
            }
        }
    }
}
