namespace PrideLor.Client.Network.Player
{
    public class BuffData
    {
        public ushort m_GeneId;
        public uint m_LeftTime;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_GeneId = DataIn.GetUShort();
            m_LeftTime = DataIn.GetUInt();
        }
    }
}
