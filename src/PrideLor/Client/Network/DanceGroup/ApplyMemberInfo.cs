namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A player asking to join the main player's dance group.
    /// </summary>
    public class ApplyMemberInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetPerfixString();
        }
    }
}
