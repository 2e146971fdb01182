/*
 * Holds the friend, black, chat mate and play mate lists, all searched by role id one entry at a
 * time. Put replaces an entry with the same role id or else appends, so a list filled only through
 * Put has one entry per role. The Add and Update methods behave the same way. Chat and play mate
 * updates skip the main player, and display names prefer the name stored in the friend list.
 * ClearFriendCache empties everything.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Friend;
using UnityEngine;

namespace PrideLor.Client.Logic.Friend
{
    /// <summary>
    /// The player's friends, black list, recent chats, play mates and nearby players, as the server sent them.
    /// </summary>
    public static class FriendData
    {
        public static List<FriendInfo> m_FriendList = new List<FriendInfo>();
        public static List<FriendInfo> m_BlackList = new List<FriendInfo>();
        public static List<FriendInfo> m_ChatMateList = new List<FriendInfo>();
        public static List<FriendInfo> m_PlayMateList = new List<FriendInfo>();

        public static byte m_SearchFirst = 0;
        public static Dictionary<byte, byte> m_DicSearchSecondLevel = new Dictionary<byte, byte>();
        public static Vector2 m_OwnPlayerPostion = Vector2.zero;
        public static List<NearbyPlayer> m_nearbyPlayerList = new List<NearbyPlayer>();

        private static FriendInfo Find(List<FriendInfo> list, uint roleID)
        {
            // Returns the first entry with that role id, or null if there is none.
            return list.Find(f => f.m_nRoleID == roleID);
        }

        private static FriendInfo Remove(List<FriendInfo> list, uint roleID)
        {
            // Only the first match is removed, and the removed entry (or null) is returned to the
            // caller.
            FriendInfo friend = Find(list, roleID);
            if (friend != null)
            {
                list.Remove(friend);
            }
            return friend;
        }

        // An entry for a role already in the list takes its place.
        private static void Put(List<FriendInfo> list, FriendInfo friend)
        {
            // For example, putting role 7 into a list that already holds role 7 at index 2
            // overwrites index 2, so the count stays the same.
            int index = list.FindIndex(f => f.m_nRoleID == friend.m_nRoleID);
            if (index >= 0)
            {
                list[index] = friend;
            }
            else
            {
                list.Add(friend);
            }
        }

        public static bool IsInFriendList(uint roleID)
        {
            return Find(m_FriendList, roleID) != null;
        }

        public static bool IsInBlackList(uint roleID)
        {
            return Find(m_BlackList, roleID) != null;
        }

        public static FriendInfo GetBlackFriend(uint roleID)
        {
            return Find(m_BlackList, roleID);
        }

        public static void AddFriendList(FriendInfo friend)
        {
            // Same as UpdateFriendList: a friend already in the list is replaced rather than added
            // twice.
            Put(m_FriendList, friend);
        }

        public static void UpdateFriendList(FriendInfo friend)
        {
            Put(m_FriendList, friend);
        }

        public static FriendInfo RemoveFromFriendList(uint roleID)
        {
            return Remove(m_FriendList, roleID);
        }

        public static void AddBlackList(FriendInfo friend)
        {
            Put(m_BlackList, friend);
        }

        public static void UpdateBlackList(FriendInfo friend)
        {
            Put(m_BlackList, friend);
        }

        public static FriendInfo RemoveFromBlackList(uint roleID)
        {
            return Remove(m_BlackList, roleID);
        }

        public static void UpdatChatMate(FriendInfo friend, bool isMainPlayer)
        {
            // The main player is never added to the chat mate list.
            if (!isMainPlayer)
            {
                Put(m_ChatMateList, friend);
            }
        }

        public static void UpdatePlayMate(FriendInfo friend, bool isMainPlayer)
        {
            if (!isMainPlayer)
            {
                Put(m_PlayMateList, friend);
            }
        }

        /// <summary>
        /// The name in the friend list if the role is a friend, else the name given.
        /// </summary>
        public static string GetFriendDisplayName(uint roleID, string strName)
        {
            FriendInfo friend = Find(m_FriendList, roleID);
            // For example, if friend 7 is stored with name A, this returns A whatever strName is;
            // a stored empty name or a role that is not a friend returns strName.
            if (friend != null && !string.IsNullOrEmpty(friend.m_strRoleName))
            {
                return friend.m_strRoleName;
            }
            return strName;
        }

        public static string GetFriendDisplayName(FriendInfo friend)
        {
            return GetFriendDisplayName(friend.m_nRoleID, friend.m_strRoleName);
        }

        public static void ClearFriendCache()
        {
            m_FriendList.Clear();
            m_BlackList.Clear();
            m_ChatMateList.Clear();
            m_PlayMateList.Clear();
            m_SearchFirst = 0;
            m_DicSearchSecondLevel.Clear();
            m_OwnPlayerPostion = Vector2.zero;
            // The nearby list gets a new object instead of Clear, so a list held elsewhere keeps
            // its old entries.
            m_nearbyPlayerList = new List<NearbyPlayer>();
        }
    }
}
