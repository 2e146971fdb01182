namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A dance group's details as the server sends them.
    /// </summary>
    public class DanceGroupInfo
    {
        public int m_nCeremonyCount;
    }
}
