namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A dance group's details as the server sends them.
    /// </summary>
    public partial class DanceGroupInfo
    {
        public int m_nCeremonyCount;
        public uint m_nResA;
        public uint m_nResB;
        public uint m_nResC;
    }
}
