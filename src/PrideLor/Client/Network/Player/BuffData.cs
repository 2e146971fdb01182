namespace PrideLor.Client.Network.Player
{
    public class BuffData
    {
        public ushort m_GeneId;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_GeneId = DataIn.GetUShort();
            DataIn.GetUInt();
        }
    }
}
