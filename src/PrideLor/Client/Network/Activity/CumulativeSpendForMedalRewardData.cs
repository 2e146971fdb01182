namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// A spend-for-medal reward: the spend it needs and whether it was taken.
    /// </summary>
    public class CumulativeSpendForMedalRewardData
    {
        public int m_nRequiredNum = 0;
        public bool m_bHasReceived = false;
    }
}
