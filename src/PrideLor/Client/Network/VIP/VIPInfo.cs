namespace PrideLor.Client.Network.VIP
{
    public class VIPInfo
    {
        public bool m_bValid;
        public ushort m_nLevel;
    }
}
