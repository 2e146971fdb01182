using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.TimeEgg;

namespace PrideLor.Client.Logic.TimeEgg
{
    /// <summary>
    /// The player's time capsules, by scene, and the items burying one costs.
    /// </summary>
    public static class TimeEggData
    {
        public static List<TimeEggInfo> s_TimeEggs = new List<TimeEggInfo>();
        public static List<RewardItemElem> s_CostList = new List<RewardItemElem>();

        /// <summary>
        /// Null when the player has no capsule in the scene.
        /// </summary>
        public static TimeEggInfo GetTimeEggByID(uint sceneID)
        {
            return s_TimeEggs.Find(egg => egg.m_SceneID == sceneID);
        }

        public static List<RewardItemElem> GetCostList()
        {
            return s_CostList;
        }
    }
}
