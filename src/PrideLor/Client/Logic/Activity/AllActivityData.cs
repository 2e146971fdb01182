/*
 * Static store shared by the whole client, holding the info object for each activity and two lists
 * of medal reward indices the player has taken. The Set...Suc methods mark a reward in two places:
 * in its taken list, with no duplicates, and on the reward entry itself when the index is in
 * range. UpdateBuyItemGotMedal only changes the entry's count. An index past the end of the reward
 * list is ignored for the entry but is still recorded in the taken list.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The activities the server has told about; the gift-code event is null until told.
    /// </summary>
    public static class AllActivityData
    {
        /// <summary>
        /// Readers must check this field for null before using it, unlike the other info fields.
        /// </summary>
        public static CDKeyInfo m_CDKeyInfo = null;

        public static ExchangeSealInfo m_ExchangeSealInfo = new ExchangeSealInfo();

        public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();

        public static ShareActivityInfo m_MallShareActivitiInfo = new ShareActivityInfo();

        public static ShareActivityInfo m_StudioShareActivitiInfo = new ShareActivityInfo();

        public static FresherRewardDataInfo m_FresherRewardDataInfo = new FresherRewardDataInfo();

        public static ChargeRewardActivityInfo m_ChargeRewardInfo = new ChargeRewardActivityInfo();

        public static SpendRewardActivityInfo m_SpendRewardInfo = new SpendRewardActivityInfo();

        public static ItemRewardActivityInfo m_ItemRewardInfo = new ItemRewardActivityInfo();

        public static MedalBuyItemActivityInfo m_MedalBuyItemActivitiInfo = new MedalBuyItemActivityInfo();

        public static MedalSpendActivityInfo m_MedalSpendActivitiInfo = new MedalSpendActivityInfo();

        // Items bought so far for each buy-item medal reward, by index.

        public static List<byte> m_ListBuyItemGotMedalTaken = new List<byte>();

        /// <summary>
        /// Spend-for-medal levels marked as taken, each one at most once, kept in the order they
        /// were marked.
        /// </summary>
        public static List<byte> m_ListSpendForMedalTaken = new List<byte>();

        /// <summary>
        /// A byte index is never negative, so the single upper-bound check keeps the list access in
        /// range. For example, index 3 with three rewards changes nothing. No taken mark is set
        /// here.
        /// </summary>
        public static void UpdateBuyItemGotMedal(byte nIndex, int nCurrentCount)
        {
            if (nIndex < m_MedalBuyItemActivitiInfo.m_listReward.Count)
            {
                m_MedalBuyItemActivitiInfo.m_listReward[nIndex].m_nCurrentCount = nCurrentCount;
            }
        }

        /// <summary>
        /// Calling this again for the same index leaves one entry in the taken list and sets the
        /// received flag again.
        /// </summary>
        public static void SetBuyItemGotMedalSuc(byte nIndex)
        {
            if (!m_ListBuyItemGotMedalTaken.Contains(nIndex))
            {
                m_ListBuyItemGotMedalTaken.Add(nIndex);
            }
            if (nIndex < m_MedalBuyItemActivitiInfo.m_listReward.Count)
            {
                m_MedalBuyItemActivitiInfo.m_listReward[nIndex].m_bHasReceived = true;
            }
        }

        /// <summary>
        /// Works like SetBuyItemGotMedalSuc, but for the spend rewards; the level is also the index
        /// into the reward list.
        /// </summary>
        public static void SetSpendForMedalRewardSuc(byte nLevel)
        {
            if (!m_ListSpendForMedalTaken.Contains(nLevel))
            {
                m_ListSpendForMedalTaken.Add(nLevel);
            }
            if (nLevel < m_MedalSpendActivitiInfo.m_listReward.Count)
            {
                m_MedalSpendActivitiInfo.m_listReward[nLevel].m_bHasReceived = true;
            }
        }
    }
}
