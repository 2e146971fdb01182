namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A rookie on the ceremony stage and the praises they have had.
    /// </summary>
    public class CeremonyRookieInfo
    {
        public uint m_nRoleId;
        public int m_nPraiseCount;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_nPraiseCount = DataIn.GetInt();
        }
    }
}
