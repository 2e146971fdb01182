using PrideLor.Client.Data.Item;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// An item that is worn on a cloth slot, with the cloth effect it carries.
    /// </summary>
    public class CEquipItem : CItemBase
    {
        public uint m_EffectId;

        /// <summary>
        /// Null for an item that is not a cloth.
        /// </summary>
        public static CEquipItem CreateEquip(CItemInfo itemInfo)
        {
            if (itemInfo == null || !itemInfo.IsCloth())
            {
                return null;
            }
            CEquipItem equipItem = new CEquipItem();
            equipItem.m_ItemInfo = itemInfo;
            return equipItem;
        }

        public byte GetClothPos()
        {
            return m_ItemInfo.GetClothPos();
        }
    }
}
