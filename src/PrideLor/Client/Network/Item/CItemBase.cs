using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// An item the player holds, with the static info of its item type.
    /// </summary>
    public class CItemBase
    {
        public CItemInfo m_ItemInfo;
        public uint m_nTopAttrValue;
        public byte m_nColumn;
        public ushort m_nIndex;
        public ushort m_nCount = 1;

        public CItemInfo ItemInfo
        {
            get { return m_ItemInfo; }
        }

        /// <summary>
        /// One item of the type, not held by anyone; its info is null if the type is not in the item data.
        /// </summary>
        public static CItemBase CreateItem(uint nItemType)
        {
            CItemBase item = new CItemBase();
            item.m_ItemInfo = ItemDataMgr.GetByID(nItemType);
            return item;
        }
    }
}
