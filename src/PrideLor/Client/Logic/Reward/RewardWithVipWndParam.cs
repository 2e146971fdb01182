/*
 * Window parameter holding a reward list; the constructor ignores its title, content and source,
 * and SetReward replaces the list's contents with the given items in their order.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Reward
{
    /// <summary>
    /// What the reward-with-VIP window shows: the rewards.
    /// </summary>
    public class RewardWithVipWndParam
    {
        public List<RewardItem> m_ListRewards = new List<RewardItem>();

        public RewardWithVipWndParam(string title, string content, byte showSource)
        {
        }

        public void SetReward(List<RewardItem> rewards)
        {
            m_ListRewards.Clear();
            m_ListRewards.AddRange(rewards);
        }
    }
}
