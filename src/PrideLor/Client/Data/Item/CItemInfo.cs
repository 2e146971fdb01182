namespace PrideLor.Client.Data.Item
{
    /// <summary>
    /// Static data of one item type.
    /// </summary>
    public class CItemInfo
    {
        public uint m_nType;
        public string m_strName = string.Empty;
        public string m_strIcon = string.Empty;
        public string m_strAtlas = string.Empty;
        public byte m_nClothPos;
        public ItemClass m_nClass;
        public bool m_bIsOldEffectCloth;
        public byte m_ClothColor;
        public uint m_nClothEffect;
        public string m_strIntro = string.Empty;
        public ushort m_nCoolDownTag;
        public int m_nCooldownTime;

        /// <summary>
        /// The body slot a cloth is worn on.
        /// </summary>
        public byte GetClothPos()
        {
            return m_nClothPos;
        }

        public bool IsCloth()
        {
            return m_nClass == ItemClass.Cloth;
        }

        // Worn items: they run on time left rather than a count.
        public bool IsEquip()
        {
            return IsCloth() || IsBadge() || IsWeddingRing();
        }

        public bool IsBadge()
        {
            return m_nClass == ItemClass.Badge;
        }

        public bool IsWeddingRing()
        {
            return m_nClass == ItemClass.WeddingRing;
        }

        public bool IsEffectSealExpandable()
        {
            return m_nClass == ItemClass.EffectSeal;
        }
    }
}
