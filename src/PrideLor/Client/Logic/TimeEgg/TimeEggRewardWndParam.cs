/*
 * Describes what a time capsule reward window shows: open type, caption, money, an id for the
 * couple, and the main and extra reward items.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.TimeEgg
{
    public class TimeEggRewardWndParam
    {
        public OpenEggType m_type;
        public string m_str = string.Empty;
        public int m_money;
        public uint m_CoupleId;
        public List<RewardItemElem> m_rewards = new List<RewardItemElem>();
        public List<RewardItemElem> m_extraRewards = new List<RewardItemElem>();
    }
}
