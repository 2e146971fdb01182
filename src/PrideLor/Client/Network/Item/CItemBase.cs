using PrideLor.Client.Data.Item;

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
    }
}
