/*
 * Static state of the room the local player is in. Serialize, or the stage and lantern variants,
 * fill the member list and derive the dancer list m_ListRoomPlayerInfo. CreateAllRoomPlayer then
 * turns that list into built players in m_ListRoomPlayer, one per frame, where a dancer's seat is
 * its index. Server events (enter, quit, seat or type change, host change) edit members and
 * dancers in place. DestroyRoom resets everything but keeps the local player alive. QuitRoom waits
 * for any build in progress before calling it, and captures the kicker's name first because
 * DestroyRoom clears the members.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Network.Lantern;
using PrideLor.Client.Network.Room;
using UnityEngine;

namespace PrideLor.Client.Logic.Room
{
    /// <summary>
    /// The room the local player dances in: what the server sent, the prepared song and stage, its players.
    /// </summary>
    public static class RoomData
    {
        /// <summary>
        /// Cleared by Serialize, RoomEnd and DestroyRoom; this class never sets it to true.
        /// </summary>
        public static bool HasInMatch = false;
        public static bool HasInEquip = false;
        /// <summary>
        /// True while CreateAllRoomPlayer is stepping; QuitRoom waits on it, and DestroyRoom resets
        /// it in case the build coroutine was stopped midway.
        /// </summary>
        public static bool IsCreatingRoom = false;

        public static uint RoomID = 0;
        public static CreateRoomType RoomType;
        /// <summary>
        /// Dancers to build players for, in the order CreateAllRoomPlayer walks. Serialize fills it
        /// sorted by seat, while EnterPlayer and ChangeType append at the end.
        /// </summary>
        public static List<StageRoomPlayerInfo> m_ListRoomPlayerInfo = new List<StageRoomPlayerInfo>();
        /// <summary>
        /// Built players; an entry stays null when no UnityLogic exists, so indexes still match
        /// m_ListRoomPlayerInfo. Me and GetRoomPlayerByPos treat the index as the seat.
        /// </summary>
        public static List<PlayerBase> m_ListRoomPlayer = new List<PlayerBase>();

        public static SongMode m_SongMode;
        public static byte[] byteStage = null;
        /// <summary>
        /// Set only by the countdown overload of PrepareRoom and zeroed by DestroyRoom.
        /// </summary>
        public static int nCountDown = 0;

        /// <summary>
        /// Every member, dancers and others, found either by role id or by role type and seat.
        /// </summary>
        public static List<RoomPlayerInfo> m_ListRoomMember = new List<RoomPlayerInfo>();
        /// <summary>
        /// Download progress per member role id; CheckIsAllDownLoadFinish counts 100 or more as
        /// done.
        /// </summary>
        public static Dictionary<uint, int> m_DicDownLoadProgress = new Dictionary<uint, int>();
        public static List<uint> m_ListMaleDefaultCloth = new List<uint>();
        public static List<uint> m_ListFemaleDefaultCloth = new List<uint>();

        public static RewardWndParam RoomEndReward = null;

        public static LiveRoomStatus RoomStatus = LiveRoomStatus.Normal;
        public static bool UseDefaultCloth = false;
        public static bool InAuditionMode = false;

        /// <summary>
        /// The local player's seat among the dancers, or null when it is not dancing.
        /// </summary>
        public static RoomRoleInfo Me
        {
            get
            {
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                // With no main player the index is -1, so the check below never dereferences a
                // null mainPlayer.
                int nPos = mainPlayer != null ? m_ListRoomPlayer.IndexOf(mainPlayer) : -1;
                if (nPos < 0 || mainPlayer.RoleAttr == null)
                {
                    return null;
                }
                // Example: the main player at index 2 of m_ListRoomPlayer gives RolePos 2.
                return new RoomRoleInfo { RoleID = mainPlayer.RoleAttr.RoleID, RolePos = nPos };
            }
        }

        // A dancer's seat is its place in the room's player list; an empty or unknown seat gives null.
        public static PlayerBase GetRoomPlayerByPos(int nPos)
        {
            // A valid index can still hold a null player when it was built without UnityLogic.
            if (nPos < 0 || nPos >= m_ListRoomPlayer.Count)
            {
                return null;
            }
            return m_ListRoomPlayer[nPos];
        }

        public static bool IsFairyDance()
        {
            return RoomType == CreateRoomType.Fairy;
        }

        public static void SerializeBigMamaRoom(StageRoomInfo roomInfo)
        {
            SerializeStageRoom(roomInfo, CreateRoomType.BigMama);
        }

        public static void SerializeChallengeRoom(StageRoomInfo roomInfo)
        {
            SerializeStageRoom(roomInfo, CreateRoomType.Challenge);
        }

        /// <summary>
        /// Replaces only the dancer list, room id and type. The member list, and with it IsHost and
        /// download progress, still reflects the previous room.
        /// </summary>
        private static void SerializeStageRoom(StageRoomInfo roomInfo, CreateRoomType roomType)
        {
            RoomID = roomInfo.m_nRoomID;
            RoomType = roomType;
            m_ListRoomPlayerInfo = new List<StageRoomPlayerInfo>(roomInfo.m_ListPlayers);
        }

        public static void PrepareRoom(bool isAutoMatch, byte sceneID, ushort songID, SongMode songMode, SongLevel songLevel, string checkKey, byte[] stage, int countDown)
        {
            // The shorter overload runs first and leaves nCountDown alone, so only this overload
            // changes the countdown.
            PrepareRoom(isAutoMatch, sceneID, songID, songMode, songLevel, checkKey, stage);
            nCountDown = countDown;
        }

        public static void PrepareRoom(bool isAutoMatch, byte sceneID, ushort songID, SongMode songMode, SongLevel songLevel, string checkKey, byte[] stage)
        {
            m_SongMode = songMode;
            // The array is stored by reference, so later changes the caller makes to it show here.
            byteStage = stage;
        }

        // One player a frame; the local player's own entry takes the main player.
        public static IEnumerator CreateAllRoomPlayer()
        {
            IsCreatingRoom = true;
            // Starts from an empty list so the indexes line up with m_ListRoomPlayerInfo from 0.
            m_ListRoomPlayer.Clear();
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            for (int i = 0; i < m_ListRoomPlayerInfo.Count; ++i)
            {
                StageRoomPlayerInfo info = m_ListRoomPlayerInfo[i];
                PlayerBase player = null;
                // The local player's entry reuses the existing main player, so it is never built
                // twice.
                if (mainPlayer != null && mainPlayer.RoleAttr != null && mainPlayer.RoleAttr.RoleID == info.m_nRoleID)
                {
                    player = mainPlayer;
                }
                else if (CommonLogicData.UnityLogic != null)
                {
                    player = CommonLogicData.CreateRoleLogic(info.m_nRoleID, info.m_strRoleName, info.m_bIsBoy);
                }
                // Added even when null to keep each index equal to its info's index.
                m_ListRoomPlayer.Add(player);
                // Yields one frame per dancer; with three dancers the build spans three frames.
                yield return null;
            }
            // Not reached if the coroutine is stopped early; DestroyRoom then clears the flag.
            IsCreatingRoom = false;
        }

        /// <summary>
        /// Whether the local player hosts the room.
        /// </summary>
        public static bool IsHost
        {
            get
            {
                // Without a main player MyRoleID gives 0, so the lookup is for role id 0.
                RoomPlayerInfo me = FindMember(MyRoleID());
                return me != null && me.m_bIsHost;
            }
        }

        private static uint MyRoleID()
        {
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            return (mainPlayer != null && mainPlayer.RoleAttr != null) ? mainPlayer.RoleAttr.RoleID : 0;
        }

        private static RoomPlayerInfo FindMember(uint roleID)
        {
            // First member with the id, or null.
            return m_ListRoomMember.Find(p => p.m_nRoleID == roleID);
        }

        private static RoomPlayerInfo FindMember(RoleRoomType type, byte pos)
        {
            // Type is stored as a byte, so the enum is cast for the comparison.
            return m_ListRoomMember.Find(p => p.m_nRoleType == (byte)type && p.m_nRolePos == pos);
        }

        /// <summary>
        /// Takes the room the server sent: its song mode and members.
        /// </summary>
        public static void Serialize(RoomInfo roomInfo)
        {
            RoomID = roomInfo.m_nRoomID;
            // A RoomInfo room is always reset to the default room type; the stage and fairy
            // variants set their own.
            RoomType = default(CreateRoomType);
            m_SongMode = (SongMode)roomInfo.m_nMode;
            // A new list over the same RoomPlayerInfo objects, so later edits to members change
            // the objects the caller passed in.
            m_ListRoomMember = new List<RoomPlayerInfo>(roomInfo.m_ListPlayers);
            // Progress from a previous room must not count toward this one.
            m_DicDownLoadProgress.Clear();
            HasInMatch = false;
            RoomPlayerInfo me = FindMember(MyRoleID());
            // Only ever sets the flag; a member already marked host in the data stays host when
            // roomInfo says otherwise.
            if (me != null && roomInfo.m_bIsHost)
            {
                me.m_bIsHost = true;
            }
            m_ListRoomPlayerInfo.Clear();
            // Audience and other non-dancers get no stage entry.
            List<RoomPlayerInfo> dancers = m_ListRoomMember.FindAll(p => p.m_nRoleType == (byte)RoleRoomType.Dancer);
            // Sorting by seat closes gaps: seats 3, 0 and 1 become indexes 0, 1 and 2 in the
            // dancer list, so seat 3 ends up at index 2.
            dancers.Sort((a, b) => a.m_nRolePos.CompareTo(b.m_nRolePos));
            for (int i = 0; i < dancers.Count; ++i)
            {
                m_ListRoomPlayerInfo.Add(ToStagePlayer(dancers[i]));
            }
        }

        /// <summary>
        /// Only role id, name and gender are carried over to the stage entry.
        /// </summary>
        private static StageRoomPlayerInfo ToStagePlayer(RoomPlayerInfo info)
        {
            StageRoomPlayerInfo player = new StageRoomPlayerInfo();
            player.m_nRoleID = info.m_nRoleID;
            player.m_strRoleName = info.m_strRoleName;
            player.m_bIsBoy = info.m_bIsBoy;
            return player;
        }

        public static void SerializeLiveRoom(RoomInfo roomInfo)
        {
            Serialize(roomInfo);
        }

        public static void SerializeFairyRoom(ushort songID, byte songMode, byte songLevel)
        {
            // Sets the room type that IsFairyDance and RoomSceneName check; members and dancers
            // are left as they are.
            RoomType = CreateRoomType.Fairy;
            m_SongMode = (SongMode)songMode;
        }

        public static void UpdateDefaultCloth(List<uint> maleCloth, List<uint> femaleCloth)
        {
            // Copies the lists, so the caller may reuse its own lists afterwards.
            m_ListMaleDefaultCloth = new List<uint>(maleCloth);
            m_ListFemaleDefaultCloth = new List<uint>(femaleCloth);
        }

        public static void SetPlayerDownLoadProgress(uint roleID, int progress)
        {
            // Reports for a role not yet in the member list are dropped rather than stored.
            if (FindMember(roleID) != null)
            {
                m_DicDownLoadProgress[roleID] = progress;
            }
        }

        /// <summary>
        /// Whether the room has dancers and every one has the song downloaded to the end.
        /// </summary>
        public static bool CheckIsAllDownLoadFinish()
        {
            // Example: dancers at 100 and 80 give false; one dancer with no report also gives
            // false; audience members are never checked.
            int nDancer = 0;
            foreach (RoomPlayerInfo member in m_ListRoomMember)
            {
                if (member.m_nRoleType != (byte)RoleRoomType.Dancer)
                {
                    continue;
                }
                int progress;
                if (!m_DicDownLoadProgress.TryGetValue(member.m_nRoleID, out progress) || progress < 100)
                {
                    return false;
                }
                ++nDancer;
            }
            // A room with no dancers is never considered ready.
            return nDancer > 0;
        }

        public static void SyncState(RoleRoomType type, RoleRoomState state)
        {
            // Every member of the given type gets the state, not a single seat.
            foreach (RoomPlayerInfo member in m_ListRoomMember)
            {
                if (member.m_nRoleType == (byte)type)
                {
                    member.m_nRoleState = (byte)state;
                }
            }
        }

        public static void RoomStart()
        {
        }

        public static void SyncMark(RoleRoomType type, int[] place, int[] grade, int[] mark, int[] exp, int[] perfect, int[] cool, int[] good, int[] bad, int[] miss, int[] special)
        {
        }

        public static void SyncTeamMark(int[] teamMark)
        {
        }

        public static void SyncHeartBeatMark(List<HeartBeatMarkInfo> marks)
        {
            for (int i = 0; i < marks.Count; ++i)
            {
                SetHeartBeatMark(marks[i]);
            }
        }

        /// <summary>
        /// The match is over: the room waits for its next song, its members' downloads start again.
        /// </summary>
        public static void RoomEnd()
        {
            // Members and built players stay for the next song; only match flag and progress
            // reset.
            HasInMatch = false;
            m_DicDownLoadProgress.Clear();
        }

        /// <summary>
        /// A member takes its seat; a dancer also gets its player built in the room.
        /// </summary>
        public static void EnterPlayer(RoomPlayerInfo info)
        {
            // Drops any entry with the same role id or the same seat, so a re-sent enter or a seat
            // taken over leaves one entry.
            m_ListRoomMember.RemoveAll(p => p.m_nRoleID == info.m_nRoleID || (p.m_nRoleType == info.m_nRoleType && p.m_nRolePos == info.m_nRolePos));
            m_ListRoomMember.Add(info);
            if (info.m_nRoleType != (byte)RoleRoomType.Dancer)
            {
                return;
            }
            // Appended at the end, not in seat order.
            m_ListRoomPlayerInfo.Add(ToStagePlayer(info));
            // The local player gets a stage entry but no new built player, because it already
            // exists as the main player.
            if (CommonLogicData.UnityLogic != null && info.m_nRoleID != MyRoleID())
            {
                m_ListRoomPlayer.Add(CommonLogicData.CreateRoleLogic(info.m_nRoleID, info.m_strRoleName, info.m_bIsBoy));
            }
        }

        /// <summary>
        /// The member at the seat leaves; a dancer's player other than the local one is destroyed.
        /// </summary>
        public static void QuitPlayer(RoleRoomType type, byte pos)
        {
            // Nothing happens for a seat no member holds.
            RoomPlayerInfo member = FindMember(type, pos);
            if (member == null)
            {
                return;
            }
            m_ListRoomMember.Remove(member);
            m_DicDownLoadProgress.Remove(member.m_nRoleID);
            m_ListRoomPlayerInfo.RemoveAll(p => p.m_nRoleID == member.m_nRoleID);
            // Matched by role id, not by index, because m_ListRoomPlayer may hold nulls and seats
            // may have shifted.
            PlayerBase player = m_ListRoomPlayer.Find(p => p != null && p.RoleAttr != null && p.RoleAttr.RoleID == member.m_nRoleID);
            if (player != null)
            {
                // Removing the entry moves every later dancer down one index, and so one seat, in
                // Me and GetRoomPlayerByPos.
                m_ListRoomPlayer.Remove(player);
                if (player != CommonLogicData.MainPlayer)
                {
                    // The destroy runs as a coroutine, so it finishes after this method has
                    // returned.
                    MainCoroutine.mainCoroutine.StartCoroutine(player.DestroyPlayer());
                }
            }
        }

        public static void ReassignHost(RoleRoomType type, byte pos, RoleRoomState state, string roomPwd)
        {
            // All flags are cleared first, so at most one member ends up host; if the seat is
            // empty no one is host.
            foreach (RoomPlayerInfo member in m_ListRoomMember)
            {
                member.m_bIsHost = false;
            }
            RoomPlayerInfo host = FindMember(type, pos);
            if (host != null)
            {
                host.m_bIsHost = true;
                host.m_nRoleState = (byte)state;
            }
        }

        public static void DismissOldHost(RoleRoomType type, byte pos, RoleRoomState state)
        {
            RoomPlayerInfo oldHost = FindMember(type, pos);
            if (oldHost != null)
            {
                oldHost.m_bIsHost = false;
                oldHost.m_nRoleState = (byte)state;
            }
        }

        public static void ChangeInfo(string roomName, string roomPwd, bool hasPwd)
        {
        }

        public static void ChangeChoosedMusic(byte sceneID, ushort songID, SongMode songMode, SongLevel songLevel)
        {
            m_SongMode = songMode;
        }

        /// <summary>
        /// Moves a member to a new type and seat. Its stage entry is removed and re-added at the
        /// end only when the new type is dancer, while m_ListRoomPlayer is left unchanged.
        /// </summary>
        public static void ChangeType(RoleRoomType srcType, byte srcPos, RoleRoomType desType, byte desPos, RoleRoomState state, RoomTeamColor teamColor)
        {
            RoomPlayerInfo member = FindMember(srcType, srcPos);
            if (member == null)
            {
                return;
            }
            member.m_nRoleType = (byte)desType;
            member.m_nRolePos = desPos;
            member.m_nRoleState = (byte)state;
            member.m_nTeamColor = (byte)teamColor;
            m_ListRoomPlayerInfo.RemoveAll(p => p.m_nRoleID == member.m_nRoleID);
            if (desType == RoleRoomType.Dancer)
            {
                m_ListRoomPlayerInfo.Add(ToStagePlayer(member));
            }
        }

        public static void ChangeState(RoleRoomType type, byte pos, RoleRoomState state)
        {
            RoomPlayerInfo member = FindMember(type, pos);
            if (member != null)
            {
                member.m_nRoleState = (byte)state;
            }
        }

        public static void ChangeRoomPosState(RoleRoomType type, byte pos, RoomPosState posState)
        {
        }

        public static void SetDanceMode(RoomDanceMode danceMode)
        {
        }

        public static void SetRoomPlayerTeamInfo(uint roleID, RoomTeamColor teamColor)
        {
            RoomPlayerInfo member = FindMember(roleID);
            if (member != null)
            {
                member.m_nTeamColor = (byte)teamColor;
            }
        }

        public static void UpdateWholeRoomTeamInfo(List<RoleRoomTeamInfo> teamInfos)
        {
            for (int i = 0; i < teamInfos.Count; ++i)
            {
                // The team colour arrives as a raw value and is cast to the enum.
                SetRoomPlayerTeamInfo(teamInfos[i].m_nRoleID, (RoomTeamColor)teamInfos[i].m_eRoomTeamColor);
            }
        }

        public static void RefreshVIPInfo(uint roleID, bool isVIP, int vipLevel)
        {
            RoomPlayerInfo member = FindMember(roleID);
            if (member != null)
            {
                member.m_bIsVIP = isVIP;
                member.m_nVIPLevel = vipLevel;
            }
        }

        public static string RoomSceneName()
        {
            // The fairy room uses its own scene; every other room type uses the common room scene.
            return IsFairyDance() ? "fairyland" : CommonDef.ROOMSCENENAME;
        }

        /// <summary>
        /// Draws the room scene's curtain, if it has one, before the room shows.
        /// </summary>
        public static IEnumerator PrepareCurtain()
        {
            // With no current scene, or no child named "Curtain", nothing changes. The iterator
            // finishes in its first step.
            if (CSceneBehaviour.Current != null)
            {
                Transform curtain = CSceneBehaviour.Current.transform.Find("Curtain");
                if (curtain != null)
                {
                    curtain.gameObject.SetActive(true);
                }
            }
            yield break;
        }

        public static IEnumerator QuitRoom(RoomQuitType quitType, RoomQuitTo quitTo, uint kickerID)
        {
            // Same as the full overload with a return to the world.
            return QuitRoom(quitType, quitTo, kickerID, true);
        }

        /// <summary>
        /// A quit the player did not choose leaves the tip "Room_QuitType_&lt;type&gt;" for the world.
        /// </summary>
        public static IEnumerator QuitRoom(RoomQuitType quitType, RoomQuitTo quitTo, uint kickerID, bool bBackToWorld)
        {
            // Waits for CreateAllRoomPlayer to finish, since DestroyRoom clearing lists mid-build
            // would let the builder add players to the emptied list.
            while (IsCreatingRoom)
            {
                yield return null;
            }

            BackToWorldData backData = new BackToWorldData();
            if (quitType != RoomQuitType.RQT_Normal)
            {
                // Read before DestroyRoom, which clears the members; a kicker not found gives an
                // empty name.
                RoomPlayerInfo kicker = FindMember(kickerID);
                string kickerName = (kicker != null) ? kicker.m_strRoleName : string.Empty;
                // Example: a quit type with value 2 looks up tip "Room_QuitType_2", with an empty
                // first argument and the kicker's name second.
                backData.m_strTips = SystemTips.GetTipsContent("Room_QuitType_" + ((int)quitType).ToString(), new string[] { string.Empty, kickerName });
            }

            DestroyRoom();

            if (bBackToWorld && CommonLogicData.UnityLogic != null)
            {
                // Steps the world transition by hand, one step a frame; whatever the inner
                // iterator yields is not passed on.
                IEnumerator itor = CommonLogicData.UnityLogic.BackToWorld(UIFlag.ui_world, backData);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Forgets the room and destroys its players, keeping the local one.
        /// </summary>
        public static void DestroyRoom()
        {
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            // Every built player except the main one is destroyed through coroutines that run
            // after this method returns.
            foreach (PlayerBase player in m_ListRoomPlayer)
            {
                if (player != null && player != mainPlayer)
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(player.DestroyPlayer());
                }
            }
            m_ListRoomPlayer.Clear();
            m_ListRoomPlayerInfo.Clear();
            m_ListRoomMember.Clear();
            m_DicDownLoadProgress.Clear();
            RoomID = 0;
            // The song mode, stage countdown aside, and default cloth lists are not reset here.
            RoomType = default(CreateRoomType);
            HasInMatch = false;
            HasInEquip = false;
            IsCreatingRoom = false;
            nCountDown = 0;
            byteStage = null;
            RoomEndReward = null;
            RoomStatus = LiveRoomStatus.Normal;
            UseDefaultCloth = false;
            InAuditionMode = false;
        }

        /// <summary>
        /// A lantern stage room: the scene and song it gives, danced by the local player alone.
        /// </summary>
        public static void SerializeLanternRoom(LanternRoomInfo roomInfo)
        {
            // Clears any previous room first, so only the local player remains as a dancer.
            DestroyRoom();
            m_SongMode = (SongMode)roomInfo.m_Mode;
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            // Without a main player the dancer list stays empty.
            if (mainPlayer != null && mainPlayer.RoleAttr != null)
            {
                StageRoomPlayerInfo me = new StageRoomPlayerInfo();
                me.m_nRoleID = mainPlayer.RoleAttr.RoleID;
                me.m_strRoleName = mainPlayer.RoleAttr.RoleName;
                me.m_bIsBoy = mainPlayer.RoleAttr.IsBoy;
                m_ListRoomPlayerInfo.Add(me);
            }
        }

        public static void LiveRoomEnterPlayer(RoomPlayerInfo info)
        {
            EnterPlayer(info);
        }

        public static void LiveRoomQuitPlayer(RoleRoomType type, byte pos, uint roleID)
        {
            // Prefers the member found by role id, whose stored type and seat may differ from the
            // ones sent; the given seat is the fallback.
            RoomPlayerInfo member = FindMember(roleID);
            if (member != null)
            {
                QuitPlayer((RoleRoomType)member.m_nRoleType, member.m_nRolePos);
            }
            else
            {
                QuitPlayer(type, pos);
            }
        }

        /// <summary>
        /// The live room's dancers and audience now.
        /// </summary>
        public static void UpdateLiveRoomPlayer(List<RoomPlayerInfo> dancers, RoleRoomType selfType, bool isOperator, List<RoomPlayerInfo> audience)
        {
            // Members become the dancers followed by the audience; download progress is kept.
            m_ListRoomMember = new List<RoomPlayerInfo>(dancers);
            m_ListRoomMember.AddRange(audience);
            m_ListRoomPlayerInfo.Clear();
            // Dancers keep the order they were given in, with no sort by seat.
            for (int i = 0; i < dancers.Count; ++i)
            {
                m_ListRoomPlayerInfo.Add(ToStagePlayer(dancers[i]));
            }
        }

        public static void UpdateMyAuditionScore(int score, uint refreshTime)
        {
        }

        public static void SyncAuditionScore(int totalScore, int perScore)
        {
        }

        public static void UpdateVoteState(bool openVote)
        {
        }

        public static void SyncDancerHotInfo(List<PlayerHotInfo> hotInfos)
        {
        }

        public static void SetHeartBeatTeamInfo(List<HeartBeatTeamInfo> teamInfos)
        {
        }

        public static void SetHeartBeatMark(HeartBeatMarkInfo markInfo)
        {
        }

        public static void RefreshRoomColor(byte roomColor)
        {
        }
    }
}
