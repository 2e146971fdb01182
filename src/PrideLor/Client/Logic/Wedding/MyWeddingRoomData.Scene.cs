using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.Wedding;

namespace PrideLor.Client.Logic.Wedding
{
    /// <summary>
    /// The wedding room's scene: the guests' built players, whether the scene is being built, whether the wedding has started, and its time left.
    /// </summary>
    public partial class MyWeddingRoomData
    {
        public static bool m_IsCreatingRoom = false;
        public static bool m_StartWedding = false;
        public static float m_WeddingTimeRemain = 0f;
        public static Dictionary<uint, PlayerBase> m_DicWeddingPlayer = new Dictionary<uint, PlayerBase>();

        /// <summary>
        /// Brings the built players in line with the room's guests; their bodies load together, one step a frame.
        /// </summary>
        public static IEnumerator CreateAllWeddingPlayer()
        {
            List<uint> leftIds = new List<uint>();
            foreach (uint roleId in m_DicWeddingPlayer.Keys)
            {
                if (!m_DicRoomPlayer.ContainsKey(roleId))
                {
                    leftIds.Add(roleId);
                }
            }
            foreach (uint roleId in leftIds)
            {
                DestroyWeddingPlayer(roleId);
            }

            List<IEnumerator> createList = new List<IEnumerator>();
            foreach (WeddingRoomPlayer info in m_DicRoomPlayer.Values)
            {
                IEnumerator itor = CreateWeddingPlayer(info);
                if (itor != null)
                {
                    createList.Add(itor);
                }
            }
            while (createList.Count != 0)
            {
                yield return null;
                createList.RemoveAll(itor => !itor.MoveNext());
            }
        }

        /// <summary>
        /// No one rides a vehicle in the wedding scene: the main player and the guests get off theirs.
        /// </summary>
        public static IEnumerator CheckAllWeddingPlayerVehicle()
        {
            List<PlayerBase> players = new List<PlayerBase>(m_DicWeddingPlayer.Values);
            players.Add(CommonLogicData.MainPlayer);
            foreach (PlayerBase player in players)
            {
                if (player != null)
                {
                    IEnumerator itor = player.UnloadVehicleAsync(false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }

        public static void WeddingStart()
        {
            m_StartWedding = true;
        }

        public static void WeddingEnd()
        {
            m_StartWedding = false;
        }

        public static void HidePlayerChatBubble()
        {
            if (CommonLogicData.MainPlayer != null)
            {
                CommonLogicData.MainPlayer.HideChatBubble();
            }
            foreach (PlayerBase player in m_DicWeddingPlayer.Values)
            {
                if (player != null)
                {
                    player.HideChatBubble();
                }
            }
        }

        public static void OnChangeName(GameMsg_S2C_ChangeRoleName msg)
        {
            WeddingRoomPlayer info;
            if (m_DicRoomPlayer.TryGetValue(msg.m_nRoleID, out info))
            {
                info.m_strRoleName = msg.m_strNewName;
            }
            PlayerBase player;
            if (m_DicWeddingPlayer.TryGetValue(msg.m_nRoleID, out player) && player != null && player.RoleAttr != null)
            {
                player.RoleAttr.RoleName = msg.m_strNewName;
            }
        }

        /// <summary>
        /// Forgets the room and its built players, as on leaving it.
        /// </summary>
        public static void DestroyRoom()
        {
            foreach (uint roleId in new List<uint>(m_DicWeddingPlayer.Keys))
            {
                DestroyWeddingPlayer(roleId);
            }
            m_WeddingRoomId = 0;
            m_IsCreatingRoom = false;
            m_StartWedding = false;
            m_WeddingTimeRemain = 0f;
        }

        private static IEnumerator CreateWeddingPlayer(WeddingRoomPlayer info)
        {
            if (CommonLogicData.IsMainPlayer(info.m_RoleId) || m_DicWeddingPlayer.ContainsKey(info.m_RoleId) || CommonLogicData.UnityLogic == null)
            {
                return null;
            }
            BriefAttr briefAttr = new BriefAttr();
            briefAttr.m_nRoleID = info.m_RoleId;
            briefAttr.m_strRoleName = info.m_strRoleName;
            briefAttr.m_bIsBoy = info.m_nSex == (byte)Sex_Type.Male;
            PlayerBase player = CommonLogicData.UnityLogic.CreateRoleLogic(briefAttr, true, null, null);
            m_DicWeddingPlayer[info.m_RoleId] = player;
            return player.CreatePhysics(true, PhysicsType.Player, 0);
        }

        private static void DestroyWeddingPlayer(uint roleId)
        {
            PlayerBase player;
            if (m_DicWeddingPlayer.TryGetValue(roleId, out player))
            {
                m_DicWeddingPlayer.Remove(roleId);
                if (player != null)
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(player.DestroyPlayer());
                }
            }
        }
    }
}
