namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Static data of one cloth effect level: the item it stands for and the cloth slot it fits.
    /// </summary>
    public class ClothEffectInfo
    {
        public uint m_EffectID;
        public ushort m_Level;
        public uint m_RelatedItemId;
        public ushort m_ItemClothType;
        public string m_EffectName = string.Empty;
    }
}
