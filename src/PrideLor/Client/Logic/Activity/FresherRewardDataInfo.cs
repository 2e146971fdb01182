namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The first-charge activity's sign-in rewards, once the server has sent them.
    /// </summary>
    public class FresherRewardDataInfo
    {
        public FresherSignReward m_AllSignReward = null;

        /// <summary>
        /// Null until the rewards are known.
        /// </summary>
        public FresherSignReward GetAllSignReward()
        {
            return m_AllSignReward;
        }
    }
}
