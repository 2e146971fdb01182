/*
 * Keeps the ceremony's cost and praise settings, the praise countdown, the group's ceremony state
 * and line, and the room. SerializeCeremonyRoom brings in the room data. CreateAllCeremonyPlayer
 * then drops built players who have left and builds the listed ones. EnterCeremonyPlayer,
 * QuitCeremonyPlayer and SyncRookie keep the room list and m_DicCeremonyPlayer in step as players
 * come and go. UpdateCDTime must be given each frame's elapsed time for the praise countdown to
 * fall. QuitCeremonyRoom waits for room creation to end, tears the room down and returns to the
 * world.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// Static state of the dance group ceremony, and its room with the players built for it.
    /// </summary>
    public class DanceGroupCeremonyData
    {
        public static int m_nFreeCeremonyCount = 0;
        public static byte m_nCeremonyMoneyType = 0;
        public static int m_nCeremonyMoneyCount = 0;
        public static int m_nFreePraiseCount = 0;
        public static byte m_nPraiseMoneyType = 0;
        public static int m_nPraiseMoneyCount = 0;
        public static int m_nPraiseCDTime = 0;
        // Seconds until the next praise; a praise starts it at m_nPraiseCDTime.
        public static float m_fPraiseCDRemain = 0f;

        /// <summary>
        /// Set only by SyncGroupCeremonyState and reset only by DestroyWholeRoom, so leaving just
        /// the room keeps it.
        /// </summary>
        public static byte m_nMyGroupCeremonyState = 0;
        public static int m_nMyGroupCeremonyLineID = 0;
        public static string m_strMyGroupCeremonyLineName = string.Empty;

        public static bool m_bHasRoom = false;
        /// <summary>
        /// While this is true, QuitCeremonyRoom waits one frame at a time before destroying the
        /// room.
        /// </summary>
        public static bool m_bIsCreatingRoom = false;
        public static bool m_bIsStartCeremony = false;
        /// <summary>
        /// SerializeCeremonyRoom stores the object it is given, so later joins and quits change
        /// that object's player list directly.
        /// </summary>
        public static CeremonyRoomInfo m_CeremonyRoomInfo = new CeremonyRoomInfo();
        public static List<CeremonyRookieInfo> m_ListRookiePraiseInfos = new List<CeremonyRookieInfo>();

        /// <summary>
        /// The other players of the room built in the scene, by role id; the main player is not here.
        /// </summary>
        public static Dictionary<uint, PlayerBase> m_DicCeremonyPlayer = new Dictionary<uint, PlayerBase>();

        /// <summary>
        /// DestroyRoom resets this to false along with the other room flags.
        /// </summary>
        private static bool m_bIsFakeRoom = false;

        public static bool IsFakeRoom
        {
            get { return m_bIsFakeRoom; }
            set { m_bIsFakeRoom = value; }
        }

        public static void SyncGroupCeremonyState(GameMsg_S2C_SyncCeremonyState msg)
        {
            m_nMyGroupCeremonyState = msg.m_nCeremonyState;
            m_nMyGroupCeremonyLineID = msg.m_nLineID;
            m_strMyGroupCeremonyLineName = msg.m_strLineName;
        }

        public static void SerializeCeremonyRoom(CeremonyRoomInfo roomInfo)
        {
            m_CeremonyRoomInfo = roomInfo;
        }

        /// <summary>
        /// Brings the built players in line with the room; their bodies load together, a step a frame.
        /// </summary>
        public static IEnumerator CreateAllCeremonyPlayer()
        {
            // Players who have left are gathered first and destroyed afterwards, because
            // destroying changes the table whose keys are being walked.
            List<uint> leftIds = new List<uint>();
            foreach (uint roleId in m_DicCeremonyPlayer.Keys)
            {
                if (FindRoomPlayer(roleId) == null)
                {
                    leftIds.Add(roleId);
                }
            }
            for (int i = 0; i < leftIds.Count; ++i)
            {
                CommonLogicData.DestroyScenePlayer(m_DicCeremonyPlayer, leftIds[i]);
            }

            // ConvertAll starts creation for every listed player in list order; the steps of the
            // combined load then run one per frame.
            IEnumerator itor = CommonLogicData.LoadTogether(m_CeremonyRoomInfo.m_ListPlayers.ConvertAll(CreateCeremonyPlayer));
            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        /// <summary>
        /// A player who comes in again replaces their old entry.
        /// </summary>
        public static IEnumerator EnterCeremonyPlayer(CeremonyRoomPlayer playerInfo)
        {
            // Removing the old record first keeps one entry per role; the newcomer goes to the end
            // of the list.
            CeremonyRoomPlayer oldInfo = FindRoomPlayer(playerInfo.m_nRoleId);
            if (oldInfo != null)
            {
                m_CeremonyRoomInfo.m_ListPlayers.Remove(oldInfo);
            }
            m_CeremonyRoomInfo.m_ListPlayers.Add(playerInfo);

            IEnumerator itor = CreateCeremonyPlayer(playerInfo);
            // A null creation result ends the coroutine without waiting a frame.
            while (itor != null && itor.MoveNext())
            {
                yield return null;
            }
        }

        public static void QuitCeremonyPlayer(uint roleId)
        {
            // The built player is destroyed even when the room list has no record of the role.
            CeremonyRoomPlayer info = FindRoomPlayer(roleId);
            if (info != null)
            {
                m_CeremonyRoomInfo.m_ListPlayers.Remove(info);
            }
            CommonLogicData.DestroyScenePlayer(m_DicCeremonyPlayer, roleId);
        }

        /// <summary>
        /// A rookie not yet in the room is added and built.
        /// </summary>
        public static IEnumerator SyncRookie(uint roleId, bool isRookie, CeremonyRoomPlayer playerInfo)
        {
            playerInfo.m_bIsRookie = isRookie;
            CeremonyRoomPlayer oldInfo = FindRoomPlayer(roleId);
            if (oldInfo != null)
            {
                // The incoming record, now carrying the flag, takes the old record's place at the
                // same index. The built player is not rebuilt.
                m_CeremonyRoomInfo.m_ListPlayers[m_CeremonyRoomInfo.m_ListPlayers.IndexOf(oldInfo)] = playerInfo;
            }
            else if (isRookie)
            {
                // A role not yet in the room joins only when it becomes a rookie; an unknown role
                // that is not a rookie is ignored.
                IEnumerator itor = EnterCeremonyPlayer(playerInfo);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        public static void StartCeremony()
        {
            // Cleared again by FinishCeremony or by DestroyRoom.
            m_bIsStartCeremony = true;
        }

        /// <summary>
        /// The switch to the indoor ceremony is done; a later outdoor room shows its own window again.
        /// </summary>
        public static void FinishCeremony()
        {
            m_bIsStartCeremony = false;
        }

        public static void HidePlayerChatBubble()
        {
            // The main player is not in m_DicCeremonyPlayer, so its bubble is hidden separately.
            if (CommonLogicData.MainPlayer != null)
            {
                CommonLogicData.MainPlayer.HideChatBubble();
            }
            foreach (PlayerBase player in m_DicCeremonyPlayer.Values)
            {
                if (player != null)
                {
                    player.HideChatBubble();
                }
            }
        }

        /// <summary>
        /// A quit the player did not choose (type not 0) leaves the tip "Ceremony_QuitType_&lt;type&gt;" for the world.
        /// </summary>
        public static IEnumerator QuitCeremonyRoom(byte quitType, uint kickerId, ECeremonyRoomQuitTo quitTo)
        {
            while (m_bIsCreatingRoom)
            {
                yield return null;
            }

            // The tip must be made before DestroyRoom, which replaces the room info the kicker is
            // looked up in. An unknown kicker gives an empty name.
            BackToWorldData backData = new BackToWorldData();
            if (quitType != 0)
            {
                CeremonyRoomPlayer kicker = FindRoomPlayer(kickerId);
                string kickerName = (kicker != null) ? kicker.m_strRoleName : string.Empty;
                backData.m_strTips = SystemTips.GetTipsContent("Ceremony_QuitType_" + quitType.ToString(), new string[] { string.Empty, kickerName });
            }

            DestroyRoom();

            // With no UnityLogic the room is still destroyed, but no scene switch happens.
            if (CommonLogicData.UnityLogic != null)
            {
                IEnumerator itor = CommonLogicData.UnityLogic.BackToWorld(UIFlag.ui_world, backData);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        public static void UpdateCDTime(float fDeltaTime)
        {
            // The countdown stops at zero. For example, 1.5 left and a 2-second frame gives 0, and
            // a remainder of zero is left as it is.
            if (m_fPraiseCDRemain > 0f)
            {
                m_fPraiseCDRemain = System.Math.Max(0f, m_fPraiseCDRemain - fDeltaTime);
            }
        }

        /// <summary>
        /// Forgets the room, its players and the group's ceremony state, as on leaving the role.
        /// </summary>
        public static void DestroyWholeRoom()
        {
            // Only this path clears the group's ceremony state; the room-only teardown used by
            // QuitCeremonyRoom keeps it.
            m_nMyGroupCeremonyState = 0;
            m_nMyGroupCeremonyLineID = 0;
            m_strMyGroupCeremonyLineName = string.Empty;
            DestroyRoom();
        }

        private static void DestroyRoom()
        {
            foreach (PlayerBase player in m_DicCeremonyPlayer.Values)
            {
                if (player != null)
                {
                    // Each destroy runs as its own coroutine on the main runner and may finish
                    // frames later. The table is cleared at once, so those players can no longer
                    // be reached from here.
                    MainCoroutine.mainCoroutine.StartCoroutine(player.DestroyPlayer());
                }
            }
            m_DicCeremonyPlayer.Clear();
            // New objects are made rather than clearing the old ones, so any reference to the old
            // room info or rookie list still sees the old contents.
            m_CeremonyRoomInfo = new CeremonyRoomInfo();
            m_ListRookiePraiseInfos = new List<CeremonyRookieInfo>();
            m_bHasRoom = false;
            m_bIsFakeRoom = false;
            m_bIsCreatingRoom = false;
            m_bIsStartCeremony = false;
        }

        private static CeremonyRoomPlayer FindRoomPlayer(uint roleId)
        {
            // Returns the first record with the id, or null.
            return m_CeremonyRoomInfo.m_ListPlayers.Find(p => p.m_nRoleId == roleId);
        }

        private static IEnumerator CreateCeremonyPlayer(CeremonyRoomPlayer info)
        {
            // The creation result is passed back unchanged and may be null; EnterCeremonyPlayer
            // checks for that before stepping it.
            return CommonLogicData.CreateScenePlayer(m_DicCeremonyPlayer, info.m_nRoleId, info.m_strRoleName, info.m_bIsBoy);
        }
    }
}
