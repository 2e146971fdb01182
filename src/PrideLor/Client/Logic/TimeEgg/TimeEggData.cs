/*
 * Static store of the player's time capsules and the cost list. Serialize replaces both from a
 * sync message, and SerializeCost replaces just the cost. Update, fed frame times, counts each
 * capsule's m_EndTime down once per whole second. DestroyData clears all.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.TimeEgg;

namespace PrideLor.Client.Logic.TimeEgg
{
    /// <summary>
    /// The player's time capsules by scene, and the cost of burying one.
    /// </summary>
    public static class TimeEggData
    {
        /// <summary>
        /// Serialize swaps in a new list, so a list obtained earlier from GetTimeEggList stops
        /// reflecting updates.
        /// </summary>
        public static List<TimeEggInfo> s_TimeEggs = new List<TimeEggInfo>();
        public static List<RewardItemElem> s_CostList = new List<RewardItemElem>();

        /// <summary>
        /// Leftover fraction of a second carried between Update calls.
        /// </summary>
        private static float s_fSecondElapsed = 0f;

        /// <summary>
        /// Null when the player has no capsule in the scene.
        /// </summary>
        public static TimeEggInfo GetTimeEggByID(uint sceneID)
        {
            // First capsule for the scene when several share one.
            return s_TimeEggs.Find(egg => egg.m_SceneID == sceneID);
        }

        public static List<TimeEggInfo> GetTimeEggList()
        {
            // Returns the live list itself, so callers' changes affect this store.
            return s_TimeEggs;
        }

        public static List<RewardItemElem> GetCostList()
        {
            return s_CostList;
        }

        public static void Serialize(GameMsg_S2C_SyncRoleTimeEggInfo msg)
        {
            // Copies the message's lists into new ones, holding the same element objects.
            s_TimeEggs = new List<TimeEggInfo>(msg.m_listTimeEgg);
            s_CostList = new List<RewardItemElem>(msg.m_listCost);
        }

        public static void SerializeCost(List<RewardItemElem> listCost)
        {
            s_CostList = new List<RewardItemElem>(listCost);
        }

        public static void SerilaizeGift(AmusementActionParam_GetTimeEggGiftList param)
        {
        }

        public static void LoadReward(GameMsg_S2C_QueryTimeEggReward msg)
        {
        }

        /// <summary>
        /// Counts down the seconds until each capsule can be opened.
        /// </summary>
        public static void Update(float fDeltaTime)
        {
            s_fSecondElapsed += fDeltaTime;
            // Example: deltas of 0.6 and 0.9 total 1.5, so one tick happens and 0.5 carries over;
            // a 2.5 delta gives two ticks at once.
            while (s_fSecondElapsed >= 1f)
            {
                s_fSecondElapsed -= 1f;
                foreach (TimeEggInfo egg in s_TimeEggs)
                {
                    // Stops at 0, so a capsule already openable is never decremented.
                    if (egg.m_EndTime > 0)
                    {
                        --egg.m_EndTime;
                    }
                }
            }
        }

        public static void DestroyData()
        {
            s_TimeEggs.Clear();
            s_CostList.Clear();
            // Resetting the carry keeps a fraction from the last session from shortening the first
            // tick.
            s_fSecondElapsed = 0f;
        }
    }
}
