namespace PrideLor.Client.Network.DanceGroup
{
    public partial class DanceGroupInfo
    {
        public string m_strGroupName = string.Empty;
        public ushort m_nBadge;
        public ushort m_nEffect;
        // Seconds since the group's last dismiss request and since its last cancel, counted on by MainLogic.
        public float m_nLastDismissTime;
        public float m_nLastCancelDismissTime;
    }
}
