/*
 * Describes what a reward window shows: its kind, a caption, whether to animate, an opaque extra
 * value, the reward items, and money totals per money type that AddMoney adds up.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Reward
{
    public class RewardWndParam
    {
        public RewardWndType m_type;
        public string m_str = string.Empty;
        public bool m_PlayAni = false;
        public object m_ReservedData;
        public List<RewardItemElem> m_rewards = new List<RewardItemElem>();
        public Dictionary<Money_Type, uint> m_Money = new Dictionary<Money_Type, uint>();

        /// <summary>
        /// Adds to the total for the type, so two calls of 100 and 50 for one type leave 150.
        /// TryGetValue leaves old at 0 for a type not yet present. Uint addition wraps past
        /// uint.MaxValue in the default unchecked context.
        /// </summary>
        public void AddMoney(Money_Type type, uint amount)
        {
            uint old;
            m_Money.TryGetValue(type, out old);
            m_Money[type] = old + amount;
        }
    }
}
