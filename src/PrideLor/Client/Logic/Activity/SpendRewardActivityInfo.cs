using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The cumulative-spend activity: open or not, the player's total spend and its rewards.
    /// </summary>
    public class SpendRewardActivityInfo
    {
        public bool m_ActivityOpen = false;
        public int m_nSpendGrandTotal = 0;
        public List<SpendRewardInfo> m_ListSpendInfo = new List<SpendRewardInfo>();
    }
}
