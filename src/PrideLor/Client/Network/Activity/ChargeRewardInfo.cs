namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// A cumulative-recharge reward: the total recharge it needs and whether it was taken.
    /// </summary>
    public class ChargeRewardInfo
    {
        public int m_nTarget = 0;
        public bool m_bAlreadyGet = false;
    }
}
