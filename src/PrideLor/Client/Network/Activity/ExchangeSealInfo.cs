using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The exchange-seal notice: title, text and the rewards not yet shown.
    /// </summary>
    public class ExchangeSealInfo
    {
        public string mTitle = string.Empty;
        public string mContent = string.Empty;
        public List<RewardItemElem> mListRewardElem = new List<RewardItemElem>();

        public void ClearData()
        {
            mTitle = string.Empty;
            mContent = string.Empty;
            mListRewardElem.Clear();
        }
    }
}
