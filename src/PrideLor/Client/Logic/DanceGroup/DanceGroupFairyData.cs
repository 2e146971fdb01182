/*
 * Keeps fairy land state in static fields that the window reads and DanceGroupFairyLogic writes,
 * and sends the window's requests through NetworkMgr. A request goes out through a Send method,
 * and the reply comes back as a server message. The logic class then either sets a field directly
 * or calls AddRankPart, SetLevelInfo, SetCurLevel, ResetChallengeTimes or OnBuyChallengeTimes.
 * BuyChallengeTimes leaves a callback that the matching reply uses once. The three clear methods
 * nest: ClearFairySceneData is inside ClearFairyData, which is inside ClearAllData, and each wider
 * one resets more fields.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// Static state of the dance group fairy land, and the requests its window sends.
    /// </summary>
    public class DanceGroupFairyData
    {
        /// <summary>
        /// Set from the state byte in the enter reply, and put back to NotStart by ClearFairyData.
        /// </summary>
        public static FairyState m_FairyState = FairyState.NotStart;

        /// <summary>
        /// NONE means no guide is running, and NextGuideStep leaves it unchanged.
        /// </summary>
        public static FairyGuideStep m_CurGuideStep = FairyGuideStep.NONE;

        public static bool m_HasLastReward = false;

        public static int m_nCurLevelId = 0;

        public static int m_nMaxLevel = 0;

        public static int m_nLeftChallenge = 0;

        public static int m_nMaxChallenge = 0;

        public static uint m_nCurLevelScore = 0;

        public static string m_StrRankRule = string.Empty;

        public static ushort m_CurSongId = 0;

        public static byte m_CurSongMode = 0;

        public static byte m_CurSongLevel = 0;

        /// <summary>
        /// Holds one finished list per rank type, and a type only appears here once its last part
        /// has arrived.
        /// </summary>
        public static Dictionary<DanceGroupFairyRankType, List<FairyRankInfo>> m_DicRank = new Dictionary<DanceGroupFairyRankType, List<FairyRankInfo>>();

        /// <summary>
        /// The storage reply replaces this whole dictionary object, so a reference kept elsewhere
        /// still points at the old contents.
        /// </summary>
        public static Dictionary<uint, ushort> m_DicStorageItems = new Dictionary<uint, ushort>();

        /// <summary>
        /// A single buffer for every rank type, where parts collect until one arrives with isFinish
        /// set.
        /// </summary>
        private static List<FairyRankInfo> s_ListRankReceiving = new List<FairyRankInfo>();

        /// <summary>
        /// The callback for the buy request still waiting on a reply; it is cleared when the reply
        /// comes or when the scene data is cleared.
        /// </summary>
        private static CallBKNoData s_OnNeedCharge = null;

        public static int GetLeftChallege()
        {
            return m_nLeftChallenge;
        }

        public static int GetMaxChallenge()
        {
            return m_nMaxChallenge;
        }

        /// <summary>
        /// Rank lists come in parts; the parts are kept until the last one, which replaces the list.
        /// </summary>
        public static void AddRankPart(DanceGroupFairyRankType type, List<FairyRankInfo> part, bool isFinish)
        {
            // For example, parts of 50, 50 and 20 entries, with isFinish only on the last, store
            // one list of 120 entries.
            s_ListRankReceiving.AddRange(part);
            if (isFinish)
            {
                // The buffer object itself is stored and a new one is started, so later parts
                // never change a stored list.
                m_DicRank[type] = s_ListRankReceiving;
                s_ListRankReceiving = new List<FairyRankInfo>();
            }
        }

        public static List<FairyRankInfo> GetRankList(DanceGroupFairyRankType type)
        {
            List<FairyRankInfo> list;
            // A type with no list yet gets a new empty list that is not stored, so adding to it
            // leaves m_DicRank unchanged.
            return m_DicRank.TryGetValue(type, out list) ? list : new List<FairyRankInfo>();
        }

        public static void SetLevelInfo(FairyLevelInfo levelInfo)
        {
            m_CurSongId = levelInfo.m_nSongId;
            m_CurSongMode = levelInfo.m_nSongMode;
            m_CurSongLevel = levelInfo.m_nSongLevel;
            // The song fields are always overwritten, but the score is only taken for the current
            // level. For example, with current level 3, info for level 5 changes the song and
            // keeps the score.
            if (levelInfo.m_nLevelId == m_nCurLevelId)
            {
                m_nCurLevelScore = levelInfo.m_nScore;
            }
        }

        /// <summary>
        /// A reached level starts with no score.
        /// </summary>
        public static void SetCurLevel(int levelId)
        {
            // With current level 3 and score 900, SetCurLevel(3) keeps 900, while SetCurLevel(4)
            // moves to 4 with score 0.
            if (levelId != m_nCurLevelId)
            {
                m_nCurLevelId = levelId;
                m_nCurLevelScore = 0;
            }
        }

        public static void ResetChallengeTimes()
        {
            // Fills the remaining count back up to the last known maximum.
            m_nLeftChallenge = m_nMaxChallenge;
        }

        public static void ReGuide()
        {
            // Starts the guide again from its first step, even if it had finished.
            m_CurGuideStep = FairyGuideStep.OpenLevel;
        }

        /// <summary>
        /// After the last step there is nothing more to guide.
        /// </summary>
        public static void NextGuideStep()
        {
            if (m_CurGuideStep != FairyGuideStep.NONE)
            {
                // Moves one enum value forward, so the steps between OpenLevel and OpenStorage
                // must be consecutive values; after OpenStorage the guide ends.
                m_CurGuideStep = m_CurGuideStep == FairyGuideStep.OpenStorage ? FairyGuideStep.NONE : m_CurGuideStep + 1;
            }
        }

        public static void RequestGoToFairy(BackToWorldData data)
        {
            // The message has no fields, and the reply is handled by OnEnterFairyLand.
            NetworkMgr.SendMsg(new GameMsg_C2S_EnterFairyLand());
        }

        public static void SendLobbyMsg(int page, int count)
        {
            GameMsg_C2S_GetFairyLandRoomList msg = new GameMsg_C2S_GetFairyLandRoomList();
            // Both values are cast to ushort, so a negative value or one above 65535 wraps.
            msg.m_nPage = (ushort)page;
            msg.m_nCount = (ushort)count;
            NetworkMgr.SendMsg(msg);
        }

        public static void SendLevelInfoMsg(int levelId)
        {
            GameMsg_C2S_FairyLandChapterInfo msg = new GameMsg_C2S_FairyLandChapterInfo();
            msg.m_nLevelId = levelId;
            NetworkMgr.SendMsg(msg);
        }

        public static void SendRankMsg(DanceGroupFairyRankType type)
        {
            GameMsg_C2S_FairyLandRank msg = new GameMsg_C2S_FairyLandRank();
            // The rank type goes out as a byte.
            msg.m_nType = (byte)type;
            NetworkMgr.SendMsg(msg);
        }

        public static void SendRankRuleMsg()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_FairyLandRankConfig());
        }

        public static void SendStorageCountMsg()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_FairyLandStorageBoxInfo());
        }

        /// <summary>
        /// onNeedCharge is called if the server answers that the money is not enough.
        /// </summary>
        public static void BuyChallengeTimes(CallBKNoData onNeedCharge)
        {
            // A second call before the reply replaces the first callback.
            s_OnNeedCharge = onNeedCharge;
            NetworkMgr.SendMsg(new GameMsg_C2S_FairyLandBuyChallengeTimes());
        }

        public static void OnBuyChallengeTimes(FairyBugChallengeRes res)
        {
            // The callback is taken and cleared before it is called, so any result clears it and
            // it runs at most once.
            CallBKNoData onNeedCharge = s_OnNeedCharge;
            s_OnNeedCharge = null;
            if (res == FairyBugChallengeRes.NotEnoughMoney && onNeedCharge != null)
            {
                onNeedCharge();
            }
        }

        public static void SendAwardMsg()
        {
            GameMsg_C2S_FairyLandReward msg = new GameMsg_C2S_FairyLandReward();
            // The reward type is always sent as 0.
            msg.m_nRewardType = 0;
            NetworkMgr.SendMsg(msg);
        }

        public static void SendCreateRoomMsg(bool isGuide)
        {
            GameMsg_C2S_CreateFairyLandRoom msg = new GameMsg_C2S_CreateFairyLandRoom();
            msg.m_bIsGuide = isGuide;
            NetworkMgr.SendMsg(msg);
        }

        public static void SendEnterRoom(uint roomId)
        {
            GameMsg_C2S_EnterFairyLandRoom msg = new GameMsg_C2S_EnterFairyLandRoom();
            msg.m_nRoomId = roomId;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// What only the open fairy land window uses: ranks, storage box and parts being received.
        /// </summary>
        public static void ClearFairySceneData()
        {
            m_DicRank.Clear();
            m_DicStorageItems.Clear();
            s_ListRankReceiving.Clear();
            // Clearing the callback means a buy reply that arrives after the window closes calls
            // nothing.
            s_OnNeedCharge = null;
        }

        /// <summary>
        /// Leaving the fairy land: its state is asked again on the next visit; the rank rule text stays.
        /// </summary>
        public static void ClearFairyData()
        {
            // Scene data is cleared first, then level, challenge, guide and reward state, so the
            // next enter reply fills them again.
            ClearFairySceneData();
            m_FairyState = FairyState.NotStart;
            m_CurGuideStep = FairyGuideStep.NONE;
            m_HasLastReward = false;
            m_nCurLevelId = 0;
            m_nMaxLevel = 0;
            m_nLeftChallenge = 0;
            m_nMaxChallenge = 0;
            m_nCurLevelScore = 0;
        }

        public static void ClearAllData()
        {
            ClearFairyData();
            // Only a full clear drops the rank rule text and the song fields.
            m_StrRankRule = string.Empty;
            m_CurSongId = 0;
            m_CurSongMode = 0;
            m_CurSongLevel = 0;
        }
    }
}
