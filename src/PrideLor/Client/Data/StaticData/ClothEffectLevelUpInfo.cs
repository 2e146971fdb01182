using PrideLor.Client.Data.Cloth;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The level-up of one cloth effect: the effect it becomes and its cost, normal and discounted.
    /// </summary>
    public class ClothEffectLevelUpInfo
    {
        public uint m_NextLevelEffectId;
        public ClothEffectLevelUpCostInfo m_LevelUpCostInfo = new ClothEffectLevelUpCostInfo();
        public ClothEffectLevelUpCostInfo m_DiscountsLevelUpCostInfo = new ClothEffectLevelUpCostInfo();
    }
}
