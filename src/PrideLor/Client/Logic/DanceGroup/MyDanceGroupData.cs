using System.Collections.Generic;
using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The main player's dance group, while the player has one: its details, members and the players asking to join.
    /// </summary>
    public class MyDanceGroupData
    {
        public static bool m_HasDanceGroup = false;
        public static DanceGroupInfo m_MyGroupInfo = new DanceGroupInfo();
        public static uint m_MyGroupId = 0;
        public static byte m_MyPosition = 0;

        private static Dictionary<uint, DanceGroupMember> m_MemberList = new Dictionary<uint, DanceGroupMember>();
        private static Dictionary<uint, ApplyMemberInfo> m_ApplyList = new Dictionary<uint, ApplyMemberInfo>();

        public static bool HasDanceGroup
        {
            get { return m_HasDanceGroup; }
        }

        /// <summary>
        /// A whole group arrives: the members and requests that follow replace the old ones.
        /// </summary>
        public static void UpdateGroupAllInfo(DanceGroupInfo info)
        {
            m_MemberList.Clear();
            m_ApplyList.Clear();
            UpdateGroupDataInfo(info);
        }

        public static void UpdateGroupDataInfo(DanceGroupInfo info)
        {
            m_MyGroupInfo = info;
            m_MyGroupId = info.m_nGroupID;
            m_HasDanceGroup = true;
        }

        public static void UpdateGroupAnnouncement(string announcement)
        {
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
            m_MemberList[member.m_nRoleId] = member;
            if (CommonLogicData.IsMainPlayer(member.m_nRoleId))
            {
                m_MyPosition = member.m_nTitle;
            }
        }

        public static void RemoveMemberInfo(uint roleId)
        {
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
            m_ApplyList[apply.m_nRoleId] = apply;
        }

        public static void RemoveApplyInfo(uint roleId)
        {
            m_ApplyList.Remove(roleId);
        }

        /// <summary>
        /// The main player has left the group, or it is gone.
        /// </summary>
        public static void RemoveGroupInfo()
        {
            m_HasDanceGroup = false;
            m_MyGroupInfo = new DanceGroupInfo();
            m_MyGroupId = 0;
            m_MyPosition = 0;
            m_MemberList.Clear();
            m_ApplyList.Clear();
        }

        public static void ClearDanceGroupCache()
        {
            RemoveGroupInfo();
        }
    }
}
