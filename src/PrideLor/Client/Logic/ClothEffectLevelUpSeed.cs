using System.Collections.Generic;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// The clothes of the bag whose cloth effect can still level up.
    /// </summary>
    public class ClothEffectLevelUpSeed : IClothEffectSeed
    {
        private PlayerItem m_RoleItem;

        public ClothEffectLevelUpSeed(PlayerItem roleItem)
        {
            m_RoleItem = roleItem;
        }

        public List<CItemBase> GetClothList()
        {
            return m_RoleItem.m_ListItem.FindAll(CheckItem);
        }

        public List<CItemBase> GetClothListByType(ItemCloth_Type type)
        {
            return m_RoleItem.m_ListItem.FindAll(item => CheckItem(item) && item.ItemInfo.GetClothPos() == (byte)type);
        }

        public List<CItemBase> GetSealList()
        {
            return new List<CItemBase>();
        }

        public bool CheckItem(CItemBase itemBase)
        {
            CEquipItem equip = itemBase as CEquipItem;
            return equip != null && equip.ItemInfo != null && !equip.ItemInfo.m_bIsOldEffectCloth
                && EffectInfoMgr.m_ClothEffectStaticDataMgr.GetNextLevelEffect(equip.m_EffectId) != null;
        }
    }
}
