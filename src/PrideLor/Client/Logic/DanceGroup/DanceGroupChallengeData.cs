/*
 * Holds the dance group challenge state on the client as static fields shared by every caller,
 * filled and changed by server message handlers. Config sync sets the storey count, level, inspire
 * cost, help text and reward list. Enter and add-chance responses set the current storey and the
 * chance cost. Reward notices and claims add to or remove from the reward list, and a close notice
 * resets the storey, the rewards and the score info.
 */
namespace PrideLor.Client.Logic.DanceGroup
{
    using System;
    using System.Collections.Generic;
    using HutongGames.PlayMaker.Actions;
    using PrideLor.Client.Data;
    using PrideLor.Client.Logic.History;
    using PrideLor.Client.Network.DanceGroup;

    public class DanceGroupChallengeData
    {
        public static int m_nCurStoreyIndex = 4;
        public static int m_nTotalStoreyCount = 0;
        public static UInt16 m_nRequestLevel = 0;
        public static Byte m_nInspireMoneyType = 1;       // 货币类型：钻石 
        public static UInt32 m_nInspireMoneyCount = 100;  // 激励所需钻石
        public static Byte m_nChanceMoneyType = 0;        // 申请关卡类型：免费
        public static UInt32 m_nChanceMoneyCount = 0;     // 申请关卡费用
        public static string m_strChallengeHelp = string.Empty;
        /// <summary>
        /// Holds each storey index at most once, since AddStoreyReward skips duplicates.
        /// SyncChallengeConfig replaces it with the message's own list object, so later edits act
        /// on that same list.
        /// </summary>
        public static List<Int32> m_ListRewardStorey = new List<Int32>();  // 已支付关卡
        public static ChallengeScoreInfo m_ScoreInfo = null;              // 排行榜（大循环结束）

        public static void SyncChallengeConfig(GameMsg_S2C_SyncChallengeConfig msg)
        {
            m_nTotalStoreyCount = msg.m_nTotalStoreyCount;
            m_nRequestLevel = msg.m_nRequestLevel;
            m_nInspireMoneyType = msg.m_nInspireMoneyType;
            m_nInspireMoneyCount = msg.m_nInspireMoneyCount;
            m_strChallengeHelp = msg.m_strChallengeHelp;
            m_ListRewardStorey = msg.m_ListRewardStorey;
        }

        public static void ChallengeClosed()
        {
            m_nCurStoreyIndex = 0;
            m_ListRewardStorey.Clear();
            m_ScoreInfo = null;
        }

        public static void RefreshCurStoreyIndex(Int32 newIndex)
        {
            m_nCurStoreyIndex = newIndex;
        }

        public static void RefreshChanceMoney(byte newType, uint newCount)
        {
            m_nChanceMoneyType = newType;
            m_nChanceMoneyCount = newCount;
        }

        public static void AddStoreyReward(Int32 storeyIndex)
        {
            if (!m_ListRewardStorey.Contains(storeyIndex))
            {
                m_ListRewardStorey.Add(storeyIndex);
            }
        }

        public static void RemoveStoreyReward(bool isGetAll, Int32 storeyIndex)
        {
            if (isGetAll)
            {
                // A claim-all clears every entry and ignores storeyIndex.
                m_ListRewardStorey.Clear();
            }
            else
            {
                if (m_ListRewardStorey.Contains(storeyIndex))
                {
                    m_ListRewardStorey.Remove(storeyIndex);
                }
            }
        }

        public static Int32 GetCurStoreyPage(Int32 perPageCount)
        {
            // Treats the index as counting from 1 and pages as counting from 0. With 5 per page,
            // index 5 gives 5/5=1, and the exact multiple drops it to 0; index 6 gives 1. An index
            // of 0 gives -1.
            Int32 pageNum = 0;
            Int32 storeyNum = m_nCurStoreyIndex;
            pageNum = storeyNum / perPageCount;
            if (storeyNum % perPageCount == 0)
            {
                pageNum--;
            }
            return pageNum;
        }


        public static void AddChallengeScoreInfo(ChallengeScoreInfo scoreInfo)
        {
            m_ScoreInfo = scoreInfo;
        }

        public static void ClearChallengeScoreInfo()
        {
            m_ScoreInfo = null;
        }
    }
}
