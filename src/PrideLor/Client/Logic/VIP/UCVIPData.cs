/*
 * Per-process holder of UC VIP state, reached through getInstance.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.VIP;

namespace PrideLor.Client.Logic.VIP
{
    public class UCVIPData
    {
        /// <summary>
        /// Built on the first getInstance call and kept from then on.
        /// </summary>
        private static UCVIPData s_Instance;

        /// <summary>
        /// Nothing in this class sets the level.
        /// </summary>
        public int UCVIPLevel;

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
        }

        public void RefreshVIPItem(int level, int lowLevel, List<RewardItemElem> items)
        {
        }

        public void RefreshVIPItem(int level, UCVIPRewardStatus status)
        {
        }
    }
}
