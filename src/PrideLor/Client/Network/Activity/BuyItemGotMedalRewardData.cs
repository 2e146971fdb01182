namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// A buy-item medal reward: items to buy, items bought so far, and whether it was taken.
    /// </summary>
    public class BuyItemGotMedalRewardData
    {
        public int m_nItemCount = 0;
        public int m_nCurrentCount = 0;
        public bool m_bHasReceived = false;
    }
}
