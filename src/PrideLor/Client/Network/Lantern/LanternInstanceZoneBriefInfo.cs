namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// One zone of the stage list: its index and whether it is open.
    /// </summary>
    public class LanternInstanceZoneBriefInfo
    {
        public byte m_ZoneIndex;
        public bool m_HasActivated;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_ZoneIndex = DataIn.GetByte();
            m_HasActivated = DataIn.GetBool();
        }
    }
}
