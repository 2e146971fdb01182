using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The rewards of every sign-in day of the first-charge activity, taken at once.
    /// </summary>
    public class FresherSignReward
    {
        public List<RewardItem> m_ListReward = new List<RewardItem>();
    }
}
