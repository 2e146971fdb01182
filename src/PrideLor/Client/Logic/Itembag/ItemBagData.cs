/*
 * Answers questions about one bag item by checking shared data kept elsewhere: the default cloth
 * lists in RoomData, the current equipment of ClothGroupData and its saved groups. It also holds
 * the shared ItemBagNewItem instance. Every check compares the item's ItemInfo.m_nType and answers
 * false when ItemInfo is null.
 */
using System.Collections.Generic;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Logic.Itembag
{
    public static class ItemBagData
    {
        /// <summary>
        /// Created once when the class loads and shared by all callers; nothing here replaces it.
        /// </summary>
        public static ItemBagNewItem mItemBagNewItem = new ItemBagNewItem();

        // One of the clothes every role of its sex starts with.
        public static bool IsDefaultCloth(CEquipItem equipItem)
        {
            // With no main player or no attributes the male list is used, since only a known
            // non-boy picks the female one.
            PlayerBase player = CommonLogicData.MainPlayer;
            List<uint> defaults = player != null && player.RoleAttr != null && !player.RoleAttr.IsBoy ? RoomData.m_ListFemaleDefaultCloth : RoomData.m_ListMaleDefaultCloth;
            return equipItem.ItemInfo != null && defaults.Contains(equipItem.ItemInfo.m_nType);
        }

        // Worn: the current cloth group put it on.
        public static bool HasEquip(CEquipItem equipItem)
        {
            // Searches the values of the current-equip map, so every worn slot is scanned on each
            // call.
            return equipItem.ItemInfo != null && ClothGroupData.m_dicCurrentEquip.ContainsValue(equipItem.ItemInfo.m_nType);
        }

        // In a collocation: some cloth group holds it.
        public static bool HasCollocation(CItemBase itemBase)
        {
            if (itemBase.ItemInfo == null)
            {
                return false;
            }
            // Scans every item of every group and stops at the first match; with no groups the
            // answer is false.
            foreach (ClothGroupInfo group in ClothGroupData.m_listClothGroup)
            {
                foreach (ClothGroupItemInfo item in group.m_listClothInfo)
                {
                    if (item.m_nItemID == itemBase.ItemInfo.m_nType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
