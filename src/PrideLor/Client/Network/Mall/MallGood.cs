using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;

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

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nType = DataIn.GetUInt();
            m_ItemInfo = ItemDataMgr.GetByID(m_nType);
        }
    }
}
