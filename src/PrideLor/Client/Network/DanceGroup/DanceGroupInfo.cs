namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A dance group's details as the server sends them.
    /// </summary>
    public class DanceGroupInfo
    {
        public string m_strGroupName = string.Empty;
        public ushort m_nBadge;
        public ushort m_nEffect;
        // Seconds since the group's last dismiss request and since its last cancel, counted up by MainLogic.
        public float m_nLastDismissTime;
        public float m_nLastCancelDismissTime;
        public int m_nCeremonyCount;
        public uint m_nResA;
        public uint m_nResB;
        public uint m_nResC;
    }
}
