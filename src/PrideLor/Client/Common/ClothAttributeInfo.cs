namespace PrideLor.Client.Common
{
    /// <summary>
    /// One attribute of a cloth: its attribute ID and value.
    /// </summary>
    public class ClothAttributeInfo
    {
        public byte m_nAttrID;
        public uint m_nAttrValue;

        public ClothAttributeInfo(byte nAttrID, uint nAttrValue)
        {
            m_nAttrID = nAttrID;
            m_nAttrValue = nAttrValue;
        }

        public static ClothAttributeInfo CopyClothAttributeInfo(ClothAttributeInfo info)
        {
            return new ClothAttributeInfo(info.m_nAttrID, info.m_nAttrValue);
        }
    }
}
