using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.LevelUp
{
    /// <summary>
    /// The reward for a level reached: money, bind coins and items, and the VIP part of each.
    /// </summary>
    public class LevUpRewardParam
    {
        public ushort m_ThisLev;
        public int m_ThisLevMoney;
        public int m_ThisLevBindMCoin;
        public List<RewardItemElem> m_ThisLevReward = new List<RewardItemElem>();
        public int m_ThisLevVIPMoney;
        public int m_ThisLevVIPBindMCoin;
        public List<RewardItemElem> m_ThisLevVIPReward = new List<RewardItemElem>();
    }
}
