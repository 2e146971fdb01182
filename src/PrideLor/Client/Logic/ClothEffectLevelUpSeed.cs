using System.Collections.Generic;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Item;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// The clothes of the bag whose cloth effect can still level up: the replace seed's lists with this check, and no seals.
    /// </summary>
    public class ClothEffectLevelUpSeed : ClothEffectReplaceSeed
    {
        public ClothEffectLevelUpSeed(PlayerItem roleItem)
            : base(roleItem)
        {
        }

        public override List<CItemBase> GetSealList()
        {
            return new List<CItemBase>();
        }

        public override bool CheckItem(CItemBase itemBase)
        {
            CEquipItem equip = itemBase as CEquipItem;
            return equip != null && equip.ItemInfo != null && !equip.ItemInfo.m_bIsOldEffectCloth
                && EffectInfoMgr.m_ClothEffectStaticDataMgr.GetNextLevelEffect(equip.m_EffectId) != null;
        }
    }
}
