using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.VIP;

namespace PrideLor.Client.Logic.VIP
{
    public class UCVIPData
    {
        private static UCVIPData s_Instance;

        public int UCVIPLevel;
        public Dictionary<int, UCVIPRewardStatus> m_dicStatus = new Dictionary<int, UCVIPRewardStatus>();
        public Dictionary<int, List<RewardItemElem>> m_dicRewardItems = new Dictionary<int, List<RewardItemElem>>();

        public static UCVIPData getInstance()
        {
            if (s_Instance == null)
            {
                s_Instance = new UCVIPData();
            }
            return s_Instance;
        }

        public void Serialize(List<UCVIPStateInfo> listState)
        {
            m_dicStatus.Clear();
            for (int i = 0; i < listState.Count; ++i)
            {
                m_dicStatus[listState[i].mLevel] = (UCVIPRewardStatus)listState[i].mStatus;
            }
        }

        public void RefreshVIPItem(int level, int lowLevel, List<RewardItemElem> items)
        {
            m_dicRewardItems[level] = items;
        }

        public void RefreshVIPItem(int level, UCVIPRewardStatus status)
        {
            m_dicStatus[level] = status;
        }
    }
}
