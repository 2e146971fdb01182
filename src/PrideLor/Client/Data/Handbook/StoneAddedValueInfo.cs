namespace PrideLor.Client.Data.Handbook
{
    /// <summary>
    /// The value an effect stone adds to one attribute group.
    /// </summary>
    public class StoneAddedValueInfo
    {
        public byte m_nGroupID;
        public uint m_nAddedValue;

        public StoneAddedValueInfo(byte nGroupID, uint nAddedValue)
        {
            m_nGroupID = nGroupID;
            m_nAddedValue = nAddedValue;
        }
    }
}
