/*
 * Caches ranking groups by rank index, alongside the player's own group rank and the total rank
 * count. AttachRankInfo adds or replaces an entry, and GetRankGroupInfo returns null for indexes
 * not yet attached.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkRankData
    {
        private static uint m_nSelfGroupRank = 0;
        public static uint SelfGroupRank
        {
            set
            {
                m_nSelfGroupRank = value;
            }
            get
            {
                return m_nSelfGroupRank;
            }
        }

        private static uint m_nMaxRankCount;
        public static uint MaxRankCount
        {
            get
            {
                return m_nMaxRankCount;
            }
            set
            {
                m_nMaxRankCount = value;
            }
        } 

        /// <summary>
        /// Created on the first attach and null until then, which both readers treat as empty.
        /// </summary>
        private static Dictionary<uint, CatWalkRankGroupInfo> m_dicRankInfo;
        public static void AttachRankInfo(uint nRankIndex,CatWalkRankGroupInfo rankInfo)
        {
            if (m_dicRankInfo == null)
            {
                m_dicRankInfo = new Dictionary<uint, CatWalkRankGroupInfo>();
            }

            // Re-attaching an index overwrites its previous group info.
            if(m_dicRankInfo.ContainsKey(nRankIndex))
            {
                m_dicRankInfo[nRankIndex] = rankInfo;
            }
            else
            {
                m_dicRankInfo.Add(nRankIndex, rankInfo);
            }

        }

        public static CatWalkRankGroupInfo GetRankGroupInfo(uint nRankIndex)
        {
            if (m_dicRankInfo == null)
                return null;

            if (m_dicRankInfo.ContainsKey(nRankIndex))
            {
                return m_dicRankInfo[nRankIndex];
            }
            
            return null;
        }

        public static bool CheckHasRankInfo(uint nRankIndex)
        {
            if (m_dicRankInfo == null)
                return false;

            return m_dicRankInfo.ContainsKey(nRankIndex);
        }

        public static void ReleaseRankData()
        {
            if (m_dicRankInfo != null)
            {
                // Only the cached groups are cleared. SelfGroupRank and MaxRankCount keep their
                // values, and the dictionary instance is kept.
                m_dicRankInfo.Clear();
            }
        }
    }
}
