/*
 * Caches replays of past catwalk battles by a running index, three per page, and keeps one
 * selected replay. AttachCatWalkReplayInfo writes a page, and SelectCatWalkReplayInfo picks an
 * entry by index. GetReplayRoundCloth, GetReplayPoseScore and CheckHasRound read rounds of the
 * selected replay, so a replay must be selected before the first two are used.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkReplayData
    {
        private static uint m_nTotalCount;
        public static uint TotalCount
        {
            get 
            {
                return m_nTotalCount;
            }
            set
            {
                m_nTotalCount = value;
            }
        }

        private static CatWalkReplayInfo m_SelectReplayInfo;
        public static CatWalkReplayInfo SelectReplayInfo
        {
            get { return m_SelectReplayInfo; }
        }


        private static Dictionary<int,CatWalkReplayInfo> m_dicCatWalkReplayInfo = null;
        
        public static bool CheckHasReplayInfo(int nIndex)
        {
            // Padded page slots count as present here even though they hold null.
            if (m_dicCatWalkReplayInfo == null)
                return false;

            return m_dicCatWalkReplayInfo.ContainsKey(nIndex);
        }

        public static CatWalkReplayInfo GetCatWalkReplayInfo(int nIndex)
        {
            if (m_dicCatWalkReplayInfo == null)
                return null;

            if (m_dicCatWalkReplayInfo.ContainsKey(nIndex))
            {
                return m_dicCatWalkReplayInfo[nIndex];
            }

            return null;
        }

        //每页固定三场对战
        public static void AttachCatWalkReplayInfo(uint nPage,List<CatWalkReplayInfo> listInfo)
        {
            if (m_dicCatWalkReplayInfo == null)
            {
                m_dicCatWalkReplayInfo = new Dictionary<int, CatWalkReplayInfo>();
            }

            // For example, page 2 with one replay sets index 6 and fills indexes 7 and 8 with
            // null. A list longer than three spills into the following page's indexes, since i
            // keeps counting.
            int nStart = (int)nPage * 3;

            int i = 0;
            //先附加列表内已有信息
            for (; i < listInfo.Count;i++)
            {
                if (m_dicCatWalkReplayInfo.ContainsKey(nStart + i))
                {
                    m_dicCatWalkReplayInfo[nStart + i] = listInfo[i];
                }
                else
                {
                    m_dicCatWalkReplayInfo.Add(nStart + i,listInfo[i]);
                }
            }

            //剩余的填充为空
            for (; i < 3;i++)
            {
                if (m_dicCatWalkReplayInfo.ContainsKey(nStart + i))
                {
                    m_dicCatWalkReplayInfo[nStart + i] = null;
                }
                else
                {
                    m_dicCatWalkReplayInfo.Add(nStart + i, null);
                }
            }            
        }

        public static void ReleaseCatWalkReplayPKData()
        {
            if (m_dicCatWalkReplayInfo != null)
            {
                m_dicCatWalkReplayInfo.Clear();
                m_dicCatWalkReplayInfo = null;
            }

            m_SelectReplayInfo = null;
        }
        
        public static void SelectCatWalkReplayInfo(int nIndex)
        {
            // The dictionary must already exist. An unknown index logs an error and keeps the
            // previous selection, and a padded slot selects null.
            if(m_dicCatWalkReplayInfo.ContainsKey(nIndex))
            {
                m_SelectReplayInfo = m_dicCatWalkReplayInfo[nIndex];
            }
            else
            {
                Debug.LogError("CatWalkReplayData SelectCatWalkReplayInfo, m_dicCatWalkReplayInfo not ContainsKey" + nIndex);
            }
        }

        //获取该回合内所有CLOTHES信息
        public static Dictionary<uint, TShowClothGroup> GetReplayRoundCloth(int nRound)
        {
            Dictionary<uint, TShowClothGroup> dic = new Dictionary<uint, TShowClothGroup>();
            // Each group's round list must have an entry at nRound, which CheckHasRound verifies.
            foreach (var group in m_SelectReplayInfo.m_dicRounds)
            {
                foreach (var cloth in group.Value[nRound].m_dicRoleClothes)
                {
                    // Add throws if the same role ID appears in two groups for the round.
                    dic.Add(cloth.Key, cloth.Value);
                }
            }

            return dic;
        }

        

        public static byte GetReplayPoseScore(int nRound, uint nRoleID, byte nMovePart)
        {
            foreach (var group in m_SelectReplayInfo.m_dicRounds)
            {
                // Returns the score from the first group that has this role and part, or 0 when no
                // group has it.
                if (group.Value[nRound].m_dicRoleScore.ContainsKey(nRoleID))
                {
                    Dictionary<byte, byte> dicPart = group.Value[nRound].m_dicRoleScore[nRoleID];
                    if (dicPart.ContainsKey(nMovePart))
                    {
                        return dicPart[nMovePart];
                    }
                }
            }
            return 0;
        }

        public static bool CheckHasRound(uint nRound)
        {
            if (m_SelectReplayInfo == null)
                return false;

            return m_SelectReplayInfo.CheckHasRound(nRound);
        }

        
    }
}
