/*
 * Holds the main player's lantern state as static fields filled from server messages.
 * RequestGoToLantern asks for the base info, whose answer SerializeLanternData copies in;
 * SerializeStageEndData records a finished stage, and the rank and star-reward methods record
 * smaller updates. The lookups read only what the last messages left, and ClearLanternData puts
 * every field back to its start value.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Lantern;

namespace PrideLor.Client.Logic.Lantern
{
    /// <summary>
    /// The main player's lantern state and the zones and stages the server last sent.
    /// </summary>
    public static class LanternData
    {
        /// <summary>
        /// Crystal values as the base-info message last gave them; a stage end updates only the
        /// current count.
        /// </summary>
        public static int m_CurCrystalCount = 0;
        public static int m_CrystalTradeVipCurCount = 0;
        public static float m_CrystalCountdown = 0.0f;
        public static int m_StarDustCount = 0;
        /// <summary>
        /// Star total, set by both base info and stage end, whichever arrived last.
        /// </summary>
        public static ushort m_StarCount = 0;

        /// <summary>
        /// m_ChoosedZone, m_ChoosedStage and m_NewActivedStage are set by stage end;
        /// m_IsChooseMainPlot is set by no method here except the reset.
        /// </summary>
        public static bool m_IsChooseMainPlot = false;
        public static byte m_ChoosedZone = 0;
        public static byte m_ChoosedStage = 0;
        public static byte m_NewActivedStage = 0;

        /// <summary>
        /// Rank and best zone and stage come from RefreshMyLanternRank; the two name strings are
        /// set by no method here except the reset.
        /// </summary>
        public static int m_MyRank = 0;
        public static byte m_MyBestZone = 0;
        public static byte m_MyBestStage = 0;
        public static string m_MyBestZoneName = string.Empty;
        public static string m_MyBestStageName = string.Empty;

        /// <summary>
        /// m_CurZoneInfo is only nulled here; m_CurStageInfo is the last stage-end info and the
        /// only stage GetStageBriefInfoByIndex can return.
        /// </summary>
        public static LanternInstanceZoneInfo m_CurZoneInfo = null;
        public static LanternZoneStageBriefInfo m_CurStageInfo = null;
        /// <summary>
        /// Replaced by the zone list of each base-info message.
        /// </summary>
        public static List<LanternInstanceZoneBriefInfo> m_InstanceZoneList = new List<LanternInstanceZoneBriefInfo>();
        public static List<string> m_ListMainStagePicName = new List<string>();
        public static List<string> m_ListThemedStagePicName = new List<string>();

        public static List<string> m_StroyNpcList = new List<string>();
        public static List<string> m_StroyLineList = new List<string>();
        // The window parameter waiting for the zone story to be shown or refused.
        public static object m_TempParam = null;

        /// <summary>
        /// Indices of the star rewards gained; each index appears at most once.
        /// </summary>
        public static List<byte> m_ListGainedStarReward = new List<byte>();

        /// <summary>
        /// Only sends the request; the reply takes effect when it is passed to
        /// SerializeLanternData.
        /// </summary>
        public static void RequestGoToLantern()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_GetLanternBaseInfo());
        }

        /// <summary>
        /// Copies the counts and replaces the zone list; choice, rank and stage fields keep their
        /// values.
        /// </summary>
        public static void SerializeLanternData(GameMsg_S2C_GetLanternBaseInfoResult msg)
        {
            m_CurCrystalCount = msg.m_CurCrystalCount;
            m_CrystalTradeVipCurCount = msg.m_CrystalTradeVipCurCount;
            m_CrystalCountdown = msg.m_CrystalCountdown;
            m_StarDustCount = msg.m_StarDustCount;
            m_StarCount = msg.m_StarCount;
            m_InstanceZoneList = msg.m_InstanceZoneList;
        }

        /// <summary>
        /// Expects msg.m_StageInfo to be present, since its index is read directly.
        /// </summary>
        public static void SerializeStageEndData(GameMsg_S2C_LanternStageEnd msg)
        {
            m_ChoosedZone = msg.m_ZoneIndex;
            m_ChoosedStage = msg.m_StageInfo.m_StageIndex;
            // This stage info becomes the one GetStageBriefInfoByIndex answers with.
            m_CurStageInfo = msg.m_StageInfo;
            m_NewActivedStage = msg.m_NewActivedStage;
            m_StarCount = msg.m_StarCount;
            m_CurCrystalCount = msg.m_CurCrystalCount;
        }

        /// <summary>
        /// Records a reward index as gained; adding 3 twice leaves a single 3 in the list.
        /// </summary>
        public static void GetLanternStarRewardByIndex(byte rewardIndex)
        {
            if (!m_ListGainedStarReward.Contains(rewardIndex))
            {
                m_ListGainedStarReward.Add(rewardIndex);
            }
        }

        /// <summary>
        /// Overwrites rank and best zone and stage; the best names are left as they were.
        /// </summary>
        public static void RefreshMyLanternRank(int rank, byte bestZone, byte bestStage)
        {
            m_MyRank = rank;
            m_MyBestZone = bestZone;
            m_MyBestStage = bestStage;
        }

        /// <summary>
        /// Body is empty: the invite count and friend ids are not stored.
        /// </summary>
        public static void RefreshFriendInviteInfo(int inviteCount, List<uint> listInvalidFriendID)
        {
        }

        /// <summary>
        /// Body is empty; no piece count is kept.
        /// </summary>
        public static void ResetLanternPieceInfoByIndex(byte rewardIndex, int pieceCount)
        {
        }

        /// <summary>
        /// Only the last stage-end stage is known: after a stage end for stage 2, index 2 returns
        /// it, while index 1, or any index before a stage end, gives null.
        /// </summary>
        public static LanternZoneStageBriefInfo GetStageBriefInfoByIndex(byte stageIndex)
        {
            if (m_CurStageInfo != null && m_CurStageInfo.m_StageIndex == stageIndex)
            {
                return m_CurStageInfo;
            }
            return null;
        }

        /// <summary>
        /// Linear search of the last base-info zone list; the first zone with the index wins, and
        /// null when none matches.
        /// </summary>
        public static LanternInstanceZoneBriefInfo GetZoneBriefInfoByIndex(byte zoneIndex)
        {
            foreach (LanternInstanceZoneBriefInfo zone in m_InstanceZoneList)
            {
                if (zone.m_ZoneIndex == zoneIndex)
                {
                    return zone;
                }
            }
            return null;
        }

        /// <summary>
        /// Most lists get new objects, so a list a caller or earlier message still holds keeps its
        /// items; the star reward list alone is cleared in place, so anyone holding it sees it
        /// empty.
        /// </summary>
        public static void ClearLanternData()
        {
            m_CurCrystalCount = 0;
            m_CrystalTradeVipCurCount = 0;
            m_CrystalCountdown = 0.0f;
            m_StarDustCount = 0;
            m_StarCount = 0;
            m_IsChooseMainPlot = false;
            m_ChoosedZone = 0;
            m_ChoosedStage = 0;
            m_NewActivedStage = 0;
            m_MyRank = 0;
            m_MyBestZone = 0;
            m_MyBestStage = 0;
            m_MyBestZoneName = string.Empty;
            m_MyBestStageName = string.Empty;
            m_CurZoneInfo = null;
            m_CurStageInfo = null;
            m_InstanceZoneList = new List<LanternInstanceZoneBriefInfo>();
            m_ListMainStagePicName = new List<string>();
            m_ListThemedStagePicName = new List<string>();
            m_StroyNpcList = new List<string>();
            m_StroyLineList = new List<string>();
            m_TempParam = null;
            m_ListGainedStarReward.Clear();
        }
    }
}
