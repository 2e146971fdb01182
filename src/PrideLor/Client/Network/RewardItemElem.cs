namespace PrideLor.Client.Network
{
    /// <summary>
    /// One rewarded item: id, count and its valid time (-1 for ever).
    /// </summary>
    public class RewardItemElem
    {
        public uint m_nItemID;
        public ushort m_nCount;
        public int m_nMatune;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nItemID = DataIn.GetUInt();
            m_nCount = DataIn.GetUShort();
            m_nMatune = DataIn.GetInt();
        }
    }
}
