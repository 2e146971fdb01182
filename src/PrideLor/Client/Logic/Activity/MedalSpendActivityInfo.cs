using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The spend-for-medal activity: open or not, the player's total spend and its rewards, by level.
    /// </summary>
    public class MedalSpendActivityInfo
    {
        public bool m_ActivityOpen = false;
        public int m_nCumulativeAmount = 0;
        public List<CumulativeSpendForMedalRewardData> m_listReward = new List<CumulativeSpendForMedalRewardData>();
    }
}
