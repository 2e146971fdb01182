/*
 * Picks clothes out of a player's bag for cloth effect replacement, behind the IClothEffectSeed
 * interface. CheckItem is the shared filter: the item must be an equip item with info, be cloth,
 * and not be on the old effect system. The by-type list also requires a match on the cloth
 * position. The seal list uses its own test. Every call scans the bag again and returns a new
 * list.
 */
using System.Collections.Generic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// The clothes of the bag whose cloth effect can be replaced: the ones on the new effect system.
    /// </summary>
    public class ClothEffectReplaceSeed : IClothEffectSeed
    {
        private PlayerItem m_RoleItem;

        public ClothEffectReplaceSeed(PlayerItem roleItem)
        {
            m_RoleItem = roleItem;
        }

        public List<CItemBase> GetClothList()
        {
            return m_RoleItem.m_ListItem.FindAll(CheckItem);
        }

        public List<CItemBase> GetClothListByType(ItemCloth_Type type)
        {
            // The type enum is compared as a byte against the item's cloth position.
            return m_RoleItem.m_ListItem.FindAll(item => CheckItem(item) && item.ItemInfo.GetClothPos() == (byte)type);
        }

        public virtual List<CItemBase> GetSealList()
        {
            // This list does not apply CheckItem: any item whose info is effect-seal expandable
            // qualifies.
            return m_RoleItem.m_ListItem.FindAll(item => item.ItemInfo != null && item.ItemInfo.IsEffectSealExpandable());
        }

        /// <summary>
        /// Virtual so that a subclass can narrow the choice; both cloth lists go through this
        /// check.
        /// </summary>
        public virtual bool CheckItem(CItemBase itemBase)
        {
            CEquipItem equip = itemBase as CEquipItem;
            return equip != null && equip.ItemInfo != null && equip.ItemInfo.IsCloth() && !equip.ItemInfo.m_bIsOldEffectCloth;
        }
    }
}
