using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The cumulative-recharge activity: open or not, the player's total recharge and its rewards.
    /// </summary>
    public class ChargeRewardActivityInfo
    {
        public bool m_ActivityOpen = false;
        public int m_nChargeGrandTotal = 0;
        public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
    }
}
