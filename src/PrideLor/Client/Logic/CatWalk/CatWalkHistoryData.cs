/*
 * Caches history entries by index for the catwalk screens. AttachHistoryInfo adds or overwrites an
 * entry, GetHistoryInfo and CheckHasHistoryInfo read it, and ReleaseHistoryData empties the cache
 * and resets MaxCount.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;


namespace PrideLor.Client.Logic.CatWalk
{
    public class CatWalkHistoryData
    {
        public CatWalkHistoryData()
        {
        }

        private static Dictionary<int, CatWalkHistoryInfo> m_dicIndexToHistory = null;
        private static int m_nMaxCount;
        public static int MaxCount
        {
            get
            {
                return m_nMaxCount;
            }
            set
            {
                m_nMaxCount = value;
            }
        }

        public static void AttachHistoryInfo(int nIndex, CatWalkHistoryInfo rankInfo)
        {
            if (m_dicIndexToHistory == null)
            {
                m_dicIndexToHistory = new Dictionary<int, CatWalkHistoryInfo>();
            }

            // Attaching an existing index replaces its entry. A null entry still counts as present
            // for CheckHasHistoryInfo, while GetHistoryInfo returns null for it.
            if (m_dicIndexToHistory.ContainsKey(nIndex))
            {
                m_dicIndexToHistory[nIndex] = rankInfo;
            }
            else
            {
                m_dicIndexToHistory.Add(nIndex, rankInfo);
            }

        }

        public static CatWalkHistoryInfo GetHistoryInfo(int nIndex)
        {
            if (m_dicIndexToHistory == null)
                return null;

            if (m_dicIndexToHistory.ContainsKey(nIndex))
            {
                return m_dicIndexToHistory[nIndex];
            }
            
            return null;
        }

        public static bool CheckHasHistoryInfo(int nIndex)
        {
            if (m_dicIndexToHistory == null)
                return false;

            return m_dicIndexToHistory.ContainsKey(nIndex);
        }
        //当进入展示系统时释放所有数据
        public static void ReleaseHistoryData()
        {
            if(m_dicIndexToHistory != null)
            {
                // The dictionary is emptied but kept, so later attaches reuse the same instance.
                m_dicIndexToHistory.Clear();
            }
            m_nMaxCount = 0;
        }

    }
}
