using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network.Room;

namespace PrideLor.Client.Logic.Room
{
    /// <summary>
    /// The room the local player dances in: what the server sent, the prepared song and stage, its players.
    /// </summary>
    public static class RoomData
    {
        public static bool HasInMatch = false;
        public static bool HasInEquip = false;
        public static bool IsCreatingRoom = false;

        public static uint RoomID = 0;
        public static CreateRoomType RoomType;
        public static List<StageRoomPlayerInfo> m_ListRoomPlayerInfo = new List<StageRoomPlayerInfo>();
        public static List<PlayerBase> m_ListRoomPlayer = new List<PlayerBase>();

        public static bool m_bIsAutoMatch = false;
        public static byte m_nSceneID = 0;
        public static ushort m_nSongID = 0;
        public static SongMode m_SongMode;
        public static SongLevel m_SongLevel;
        public static string m_strCheckKey = string.Empty;
        public static byte[] byteStage = null;

        /// <summary>
        /// The local player's seat among the dancers, or null when it is not dancing.
        /// </summary>
        public static RoomRoleInfo Me
        {
            get
            {
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                int nPos = mainPlayer != null ? m_ListRoomPlayer.IndexOf(mainPlayer) : -1;
                if (nPos < 0 || mainPlayer.RoleAttr == null)
                {
                    return null;
                }
                return new RoomRoleInfo { RoleID = mainPlayer.RoleAttr.RoleID, RolePos = nPos };
            }
        }

        // A dancer's seat is its place in the room's player list; an empty or unknown seat gives null.
        public static PlayerBase GetRoomPlayerByPos(int nPos)
        {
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

        private static void SerializeStageRoom(StageRoomInfo roomInfo, CreateRoomType roomType)
        {
            RoomID = roomInfo.m_nRoomID;
            RoomType = roomType;
            m_ListRoomPlayerInfo = new List<StageRoomPlayerInfo>(roomInfo.m_ListPlayers);
        }

        public static void PrepareRoom(bool isAutoMatch, byte sceneID, ushort songID, SongMode songMode, SongLevel songLevel, string checkKey, byte[] stage)
        {
            m_bIsAutoMatch = isAutoMatch;
            m_nSceneID = sceneID;
            m_nSongID = songID;
            m_SongMode = songMode;
            m_SongLevel = songLevel;
            m_strCheckKey = checkKey;
            byteStage = stage;
        }

        // One player a frame; the local player's own entry takes the main player.
        public static IEnumerator CreateAllRoomPlayer()
        {
            IsCreatingRoom = true;
            m_ListRoomPlayer.Clear();
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            for (int i = 0; i < m_ListRoomPlayerInfo.Count; ++i)
            {
                StageRoomPlayerInfo info = m_ListRoomPlayerInfo[i];
                PlayerBase player = null;
                if (mainPlayer != null && mainPlayer.RoleAttr != null && mainPlayer.RoleAttr.RoleID == info.m_nRoleID)
                {
                    player = mainPlayer;
                }
                else if (CommonLogicData.UnityLogic != null)
                {
                    BriefAttr attr = new BriefAttr();
                    attr.m_nRoleID = info.m_nRoleID;
                    attr.m_strRoleName = info.m_strRoleName;
                    attr.m_bIsBoy = info.m_bIsBoy;
                    player = CommonLogicData.UnityLogic.CreateRoleLogic(attr, true, null, null);
                }
                m_ListRoomPlayer.Add(player);
                yield return null;
            }
            IsCreatingRoom = false;
        }
    }
}
