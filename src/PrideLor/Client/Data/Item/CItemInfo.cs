namespace PrideLor.Client.Data.Item
{
    /// <summary>
    /// Static data of one item type.
    /// </summary>
    public class CItemInfo
    {
        public uint m_nType;
        public string m_strAtlas = string.Empty;
        public byte m_nClothPos;

        /// <summary>
        /// The body slot a cloth is worn on.
        /// </summary>
        public byte GetClothPos()
        {
            return m_nClothPos;
        }
    }
}
