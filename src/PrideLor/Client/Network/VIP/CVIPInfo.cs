/*
 * VIP state record: a validity flag is read first, then the VIP level as a ushort.
 */
namespace PrideLor.Client.Network.VIP
{
    public class CVIPInfo
    {
        public bool m_bValid;
        public ushort m_nLevel;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_bValid = DataIn.GetBool();
            m_nLevel = DataIn.GetUShort();
        }
    }
}
