namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// One announcement: whether it is hot, and its place in the message (set on receipt).
    /// </summary>
    public class CAnnounceInfo
    {
        public bool m_bIsHot;
        public byte m_nIndex;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_bIsHot = DataIn.GetBool();
        }
    }
}
