namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// One stage of a zone: its index, whether it is open, and the stars gained on it.
    /// </summary>
    public class LanternZoneStageBriefInfo
    {
        public byte m_StageIndex;
        public bool m_IsActived;
        public byte m_StarGained;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_StageIndex = DataIn.GetByte();
            m_IsActived = DataIn.GetBool();
            m_StarGained = DataIn.GetByte();
        }
    }
}
