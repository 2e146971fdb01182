namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// A cumulative-spend reward: the total spend it needs and whether it was taken.
    /// </summary>
    public class SpendRewardInfo
    {
        public int m_nTarget = 0;
        public bool m_bAlreadyGet = false;
    }
}
