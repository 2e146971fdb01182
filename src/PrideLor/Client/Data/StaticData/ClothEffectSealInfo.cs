namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Static data of one effect seal item: the effect level it gives.
    /// </summary>
    public class ClothEffectSealInfo
    {
        public uint m_SealItemType;
        public ushort Level;
    }
}
