using System.Collections.Generic;
using PrideLor.Client.Network.Amusement;

namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The amusement room the main player is in (room id 0: none): the local player, the guests
    /// and their avatars, and which device each player is using (the local player's item index,
    /// 0: none).
    /// </summary>
    public class AmusementData
    {
        public static uint m_RoomId = 0;
        public static string m_RoomName = string.Empty;
        public static string m_RoomPwd = string.Empty;
        public static bool m_HasPwd = false;
        public static bool m_IsHost = false;
        public static byte m_RoomCapacity = 0;
        public static byte m_SceneId = 0;
        public static byte m_RoomColor = 0;
        public static uint m_ClothEffectTransformID = 0;
        public static int m_MeItemIndex = 0;
        public static AmusementPlayer m_MeInfo = new AmusementPlayer();
        public static List<AmusementPlayer> m_GuestList = new List<AmusementPlayer>();
        public static Dictionary<uint, PlayerBase> m_PlayerList = new Dictionary<uint, PlayerBase>();

        private static Dictionary<uint, int> s_ItemUseState = new Dictionary<uint, int>();

        public static void ChangeAmusementRoomInfo(string roomName, string roomPwd, bool hasPwd)
        {
            m_RoomName = roomName;
            m_RoomPwd = roomPwd;
            m_HasPwd = hasPwd;
        }

        public static void DismissOldHost(uint oldHostId)
        {
            if (oldHostId == m_MeInfo.m_RoleId)
            {
                m_IsHost = false;
            }
        }

        /// <summary>
        /// Only the new host is given the room password.
        /// </summary>
        public static void PromoteNewHost(uint newHostId, string roomPwd)
        {
            if (newHostId == m_MeInfo.m_RoleId)
            {
                m_IsHost = true;
                m_RoomPwd = roomPwd;
            }
        }

        public static AmusementPlayer GetAmusementGuestById(uint roleId)
        {
            return m_GuestList.Find(guest => guest.m_RoleId == roleId);
        }

        public static PlayerBase GetAmusementPlayerById(uint roleId)
        {
            PlayerBase player;
            return m_PlayerList.TryGetValue(roleId, out player) ? player : null;
        }

        public static void RecordItemUseState(uint roleId, int itemIndex)
        {
            s_ItemUseState[roleId] = itemIndex;
        }

        public static void RemoveItemUseState(uint roleId)
        {
            s_ItemUseState.Remove(roleId);
        }

        public static bool IsOnItem(uint roleId)
        {
            return s_ItemUseState.ContainsKey(roleId);
        }

        /// <summary>
        /// The other players using the item, in no set order.
        /// </summary>
        public static List<uint> GetOtherPlayerOnItem(int itemIndex, uint roleId)
        {
            List<uint> others = new List<uint>();
            foreach (KeyValuePair<uint, int> use in s_ItemUseState)
            {
                if (use.Value == itemIndex && use.Key != roleId)
                {
                    others.Add(use.Key);
                }
            }
            return others;
        }
    }
}
