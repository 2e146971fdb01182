/*
 * Keeps the main player's dance group in static fields: its details, the player's title, activity
 * star info, unlocked badges and a member table keyed by role id. A full group message goes
 * through SerializeMyDanceGroup, which clears the members, stores the details and then adds each
 * member. Later messages change single fields, members or badges in place. RemoveGroupInfo drops
 * the group but keeps the activity info and badges, and ClearDanceGroupCache drops those too. The
 * apply and record methods take their input but store nothing.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The main player's dance group, while the player has one: its details and members.
    /// </summary>
    public class MyDanceGroupData
    {
        /// <summary>
        /// Set true whenever group details are stored, and false only by RemoveGroupInfo.
        /// </summary>
        public static bool m_HasDanceGroup = false;
        public static DanceGroupInfo m_MyGroupInfo = new DanceGroupInfo();
        public static uint m_MyGroupId = 0;
        /// <summary>
        /// The main player's title, taken from that player's member entry.
        /// </summary>
        public static byte m_MyPosition = 0;
        public static DanceGroupActivityInfo m_activityInfo = new DanceGroupActivityInfo();
        public static List<ushort> m_UnlockedBadges = new List<ushort>();

        /// <summary>
        /// A later entry for the same role id replaces the earlier one.
        /// </summary>
        private static Dictionary<uint, DanceGroupMember> m_MemberList = new Dictionary<uint, DanceGroupMember>();

        public static bool HasDanceGroup
        {
            get { return m_HasDanceGroup; }
        }

        /// <summary>
        /// A whole group arrives: the members that follow replace the old ones.
        /// </summary>
        public static void UpdateGroupAllInfo(DanceGroupInfo info)
        {
            // Members are cleared before the details are stored, whereas UpdateGroupDataInfo on
            // its own keeps the current members.
            m_MemberList.Clear();
            UpdateGroupDataInfo(info);
        }

        public static void UpdateGroupDataInfo(DanceGroupInfo info)
        {
            // The object is held by reference, so the rename, announcement, profile, level and
            // badge methods edit this same object.
            m_MyGroupInfo = info;
            m_MyGroupId = info.m_nGroupID;
            m_HasDanceGroup = true;
        }

        public static void UpdateGroupAnnouncement(string announcement)
        {
            // Without a group this edits the empty default object, which RemoveGroupInfo replaces.
            m_MyGroupInfo.m_strAnnouncement = announcement;
        }

        public static void UpdateGroupProfile(string profile)
        {
            m_MyGroupInfo.m_strProfile = profile;
        }

        public static void ChangeGroupName(string name)
        {
            m_MyGroupInfo.m_strGroupName = name;
        }

        public static void UpgradeGroupLevel(ushort level, uint maxResA, uint maxResB, uint maxResC)
        {
            m_MyGroupInfo.m_nLevel = level;
            m_MyGroupInfo.m_nMaxResA = maxResA;
            m_MyGroupInfo.m_nMaxResB = maxResB;
            m_MyGroupInfo.m_nMaxResC = maxResC;
        }

        public static void UpdateMemberInfo(DanceGroupMember member)
        {
            // Any entry whose role id is the main player's also updates m_MyPosition.
            m_MemberList[member.m_nRoleId] = member;
            if (CommonLogicData.IsMainPlayer(member.m_nRoleId))
            {
                m_MyPosition = member.m_nTitle;
            }
        }

        public static void RemoveMemberInfo(uint roleId)
        {
            // Removing an id that is not present does nothing, and m_MyPosition is not changed
            // even for the main player.
            m_MemberList.Remove(roleId);
        }

        /// <summary>
        /// Empty for a role that is not a member.
        /// </summary>
        public static string GetMemberNameById(uint roleId)
        {
            DanceGroupMember member;
            return m_MemberList.TryGetValue(roleId, out member) ? member.m_strRoleName : string.Empty;
        }

        public static void UpdateApplyInfo(ApplyMemberInfo apply)
        {
        }

        public static void RemoveApplyInfo(uint roleId)
        {
        }

        /// <summary>
        /// The main player has left the group, or it is gone.
        /// </summary>
        public static void RemoveGroupInfo()
        {
            m_HasDanceGroup = false;
            // A new object is used so that later edits cannot touch the details of the group just
            // left.
            m_MyGroupInfo = new DanceGroupInfo();
            m_MyGroupId = 0;
            m_MyPosition = 0;
            m_MemberList.Clear();
        }

        public static void ClearDanceGroupCache()
        {
            RemoveGroupInfo();
            // Activity info and badges are only reset here, not when the group is left.
            m_activityInfo = new DanceGroupActivityInfo();
            m_UnlockedBadges.Clear();
        }

        public static void SerializeMyDanceGroup(GameMsg_S2C_DanceGroupInfo msg)
        {
            // Clearing comes first, so the members in the message become the whole member list.
            UpdateGroupAllInfo(msg.m_GroupInfo);
            for (int i = 0; i < msg.m_DanceGroupMemberList.Count; i++)
            {
                UpdateMemberInfo(msg.m_DanceGroupMemberList[i]);
            }
            for (int i = 0; i < msg.m_ApplyMemberList.Count; i++)
            {
                UpdateApplyInfo(msg.m_ApplyMemberList[i]);
            }
        }

        /// <summary>
        /// The badge and effect the group chose, on success.
        /// </summary>
        public static void SerializeDanceGroupTuanhuiLockState(GameMsgBase msg)
        {
            GameMsg_S2C_SelectDanceGroupTuanhuiResult result = (GameMsg_S2C_SelectDanceGroupTuanhuiResult)msg;
            // A result of 0 means success; any other value leaves the badge and effect as they
            // were.
            if (result.m_nResult == 0)
            {
                m_MyGroupInfo.m_nBadge = result.m_nBadge;
                m_MyGroupInfo.m_nEffect = result.m_nEffect;
            }
        }

        public static void SerializeDanceGroupTuanhuiUnlock(GameMsgBase msg)
        {
            GameMsg_S2C_UnlockDanceGroupTuanhuiResult result = (GameMsg_S2C_UnlockDanceGroupTuanhuiResult)msg;
            // The Contains check keeps each badge in the list only once.
            if (result.m_nResult == 0 && !m_UnlockedBadges.Contains(result.m_nBadge))
            {
                m_UnlockedBadges.Add(result.m_nBadge);
            }
        }

        public static void SerializeDanceGroupActivityInfo(GameMsgBase msg)
        {
            GameMsg_S2C_DanceGroupActivityStarGetInfoResult result = (GameMsg_S2C_DanceGroupActivityStarGetInfoResult)msg;
            m_activityInfo.m_nStarLevel = result.m_nStarLevel;
            m_activityInfo.m_nCurrentPowerValue = result.m_nCurrentPowerValue;
            // The list is copied, so later changes to the message's list do not reach this one.
            m_activityInfo.m_openPacketList = new List<ushort>(result.m_openPacketList);
        }

        public static void SerializeDanceGroupActivityAddPower(GameMsgBase msg)
        {
            GameMsg_S2C_DanceGroupActivityStarAddPowerResult result = (GameMsg_S2C_DanceGroupActivityStarAddPowerResult)msg;
            // On success only the star level and power change; the open packet list stays as it
            // was.
            if (result.m_nResult == 0)
            {
                m_activityInfo.m_nStarLevel = result.m_nStarLevel;
                m_activityInfo.m_nCurrentPowerValue = result.m_nCurrentPowerValue;
            }
        }

        public static void SerializeDanceGroupRecords(List<DanceGroupRecordsInfo> records)
        {
        }

        public static void AddRecord(GameMsgBase msg)
        {
        }
    }
}
