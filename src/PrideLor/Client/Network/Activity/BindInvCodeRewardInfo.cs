namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// One invitation reward; a received flag of 0 means it is still to be taken.
    /// </summary>
    public class BindInvCodeRewardInfo
    {
        public byte m_nReceivedFlag = 0;
    }
}
