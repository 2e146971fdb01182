using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The first-charge activity's sign-in rewards, the player's day and each day's reward state.
    /// </summary>
    public class FresherRewardDataInfo
    {
        public FresherSignReward m_AllSignReward = null;
        public int m_CurrentDay = 0;
        public Dictionary<int, FresherRewardState> m_DicDayState = new Dictionary<int, FresherRewardState>();

        /// <summary>
        /// Null until the rewards are known.
        /// </summary>
        public FresherSignReward GetAllSignReward()
        {
            return m_AllSignReward;
        }

        /// <summary>
        /// A day the server has not told about is not reached yet.
        /// </summary>
        public FresherRewardState GetStateById(int nDay)
        {
            FresherRewardState state;
            return m_DicDayState.TryGetValue(nDay, out state) ? state : FresherRewardState.NotReached;
        }
    }
}
