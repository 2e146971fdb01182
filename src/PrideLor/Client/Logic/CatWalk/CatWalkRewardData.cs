using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// The contest's rewards as the server last sent them, and how many are not yet received.
    /// </summary>
    public class CatWalkRewardData
    {
        private static uint m_nNoReceiveRewardCount = 0;
        private static uint m_nRewardBeginTime = 0;
        private static uint m_nRewardEndTime = 0;
        private static List<CatWalkRewardInfo> m_listLastRewards = null;

        public static uint RewardCount
        {
            get { return m_nNoReceiveRewardCount; }
        }

        public static uint RewardBeginTime
        {
            get { return m_nRewardBeginTime; }
        }

        public static uint RewardEndTime
        {
            get { return m_nRewardEndTime; }
        }

        /// <summary>
        /// The last period's rewards, each received by its key; null until the server sends them.
        /// </summary>
        public static List<CatWalkRewardInfo> LastRewards
        {
            get { return m_listLastRewards; }
        }

        public static void SetNoReceiveRewardCount(uint nCount)
        {
            m_nNoReceiveRewardCount = nCount;
        }

        public static void SetRewardTimeRange(uint nBeginTime, uint nEndTime)
        {
            m_nRewardBeginTime = nBeginTime;
            m_nRewardEndTime = nEndTime;
        }

        public static void SetPeriodRewardList(List<CatWalkRewardInfo> listLast, List<CatWalkRewardInfo> listCurr)
        {
            m_listLastRewards = listLast;
        }

        public static void SetSeasonRewardList(List<CatWalkRewardInfo> listRewards)
        {
        }

        /// <summary>
        /// The last period's reward with this key; null when there is none.
        /// </summary>
        public static RewardItem GetPeriodRewardInfo(string strLogID)
        {
            CatWalkRewardInfo info = FindLastReward(strLogID);
            return info != null ? info.m_RewardItem : null;
        }

        /// <summary>
        /// A received reward leaves the list and no longer counts as not received.
        /// </summary>
        public static void RemovePeriodRewardItem(string strLogID)
        {
            CatWalkRewardInfo info = FindLastReward(strLogID);
            if (info != null)
            {
                m_listLastRewards.Remove(info);
                if (m_nNoReceiveRewardCount > 0)
                {
                    --m_nNoReceiveRewardCount;
                }
            }
        }

        public static void ReleaseRewardInfo()
        {
            m_nNoReceiveRewardCount = 0;
            m_nRewardBeginTime = 0;
            m_nRewardEndTime = 0;
            m_listLastRewards = null;
        }

        private static CatWalkRewardInfo FindLastReward(string strLogID)
        {
            if (m_listLastRewards != null)
            {
                foreach (CatWalkRewardInfo info in m_listLastRewards)
                {
                    if (info.m_strRewardKey == strLogID)
                    {
                        return info;
                    }
                }
            }
            return null;
        }
    }
}
