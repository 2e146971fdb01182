namespace PrideLor.Client.Data.Item
{
    /// <summary>
    /// Static data of one item type.
    /// </summary>
    public class CItemInfo
    {
        public uint m_nType;
    }
}
