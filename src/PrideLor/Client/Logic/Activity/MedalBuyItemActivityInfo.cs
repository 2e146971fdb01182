using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The buy-item medal activity: open or not and its rewards, by index.
    /// </summary>
    public class MedalBuyItemActivityInfo
    {
        public bool m_ActivityOpen = false;
        public List<BuyItemGotMedalRewardData> m_listReward = new List<BuyItemGotMedalRewardData>();
    }
}
