namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Static data of one cloth effect level: the item it stands for, the cloth slot it fits and its suit.
    /// </summary>
    public class ClothEffectInfo
    {
        public uint m_EffectID;
        public ushort m_Level;
        public uint m_RelatedItemId;
        public ushort m_ItemClothType;
        public uint m_SuitID;
        public string m_EffectName = string.Empty;
    }
}
