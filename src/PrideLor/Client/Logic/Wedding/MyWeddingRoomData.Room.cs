/*
 * Holds the current wedding room's type, password, validity flag and players keyed by role ID in
 * static fields shared by every caller, and lets one player's type be changed.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Wedding;

namespace PrideLor.Client.Logic.Wedding
{
    public partial class MyWeddingRoomData
    {
        public static byte m_RoomType = 0;
        public static string m_RoomPwd = string.Empty;
        public static bool m_IsRoomValid = false;
        public static Dictionary<uint, WeddingRoomPlayer> m_DicRoomPlayer = new Dictionary<uint, WeddingRoomPlayer>();

        public static void SetRoomPlayerType(uint roleId, byte playerType)
        {
            WeddingRoomPlayer player;
            // An unknown role ID is ignored and nothing is added.
            if (m_DicRoomPlayer.TryGetValue(roleId, out player))
            {
                player.m_PlayerType = playerType;
            }
        }
    }
}
