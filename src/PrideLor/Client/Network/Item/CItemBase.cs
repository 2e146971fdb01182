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
        // Seconds left; -1 never expires.
        public int m_nMatune = -1;

        public ushort Count
        {
            get { return m_nCount; }
        }

        public CItemInfo ItemInfo
        {
            get { return m_ItemInfo; }
        }

        public bool IsEquip()
        {
            return m_ItemInfo != null && m_ItemInfo.IsEquip();
        }

        public bool IsCloth()
        {
            return m_ItemInfo != null && m_ItemInfo.IsCloth();
        }

        // Stackable: held as a count.
        public bool IsExpandable()
        {
            return m_ItemInfo != null && !m_ItemInfo.IsEquip();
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
