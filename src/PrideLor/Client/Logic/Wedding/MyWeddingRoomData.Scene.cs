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
                CommonLogicData.DestroyScenePlayer(m_DicWeddingPlayer, roleId);
            }

            List<IEnumerator> loads = new List<IEnumerator>();
            foreach (WeddingRoomPlayer info in m_DicRoomPlayer.Values)
            {
                loads.Add(CommonLogicData.CreateScenePlayer(m_DicWeddingPlayer, info.m_RoleId, info.m_strRoleName, info.m_nSex == (byte)Sex_Type.Male));
            }
            IEnumerator itor = CommonLogicData.LoadTogether(loads);
            while (itor.MoveNext())
            {
                yield return null;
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
                CommonLogicData.DestroyScenePlayer(m_DicWeddingPlayer, roleId);
            }
            m_WeddingRoomId = 0;
            m_IsCreatingRoom = false;
            m_StartWedding = false;
            m_WeddingTimeRemain = 0f;
        }
    }
}
