using System.Collections.Generic;

namespace PrideLor.Client.Data.Cloth
{
    /// <summary>
    /// What one cloth effect level-up costs: the items and an amount of one currency.
    /// </summary>
    public class ClothEffectLevelUpCostInfo
    {
        public List<ClothEffectItemConfig> m_ListLevelCostItem = new List<ClothEffectItemConfig>();
        public byte m_LevelCostMoneyType;
        public uint m_LevelCostMoneyNum;
    }
}
