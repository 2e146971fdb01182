namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A rookie on the ceremony stage and the praises they have had.
    /// </summary>
    public class CeremonyRookieInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetInt();
        }
    }
}
