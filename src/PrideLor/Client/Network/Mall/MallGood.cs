using PrideLor.Client.Data.Item;

namespace PrideLor.Client.Network.Mall
{
    /// <summary>
    /// One good of the mall: its item type and that type's static info.
    /// </summary>
    public class MallGood
    {
        public uint m_nType;
        public CItemInfo m_ItemInfo;
        public uint m_nTopAttrValue;
    }
}
