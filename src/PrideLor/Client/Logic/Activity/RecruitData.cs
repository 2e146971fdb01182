/*
 * The recruit state keeps two reward tables by level: the accumulated table and the cycle table.
 * SerializableRecruit replaces both tables from a server message. UpdateRewardInfo then sets one
 * level's received flag, creating that level's entry if it is missing.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The invite-a-friend state: the accumulated rewards by level.
    /// </summary>
    public static class RecruitData
    {
        public static Dictionary<byte, BindInvCodeRewardInfo> m_AcculumateRewardDic = new Dictionary<byte, BindInvCodeRewardInfo>();
        public static Dictionary<byte, BindInvCodeRewardInfo> m_CycleRewardDic = new Dictionary<byte, BindInvCodeRewardInfo>();

        public static void SerializableRecruit(GameMsg_S2C_GetInvitationInviterInfoSuc msg)
        {
            // Building new dictionaries copies the message's entries, so later additions here do
            // not reach the message's own tables. The reward objects themselves are shared.
            m_AcculumateRewardDic = new Dictionary<byte, BindInvCodeRewardInfo>(msg.m_AcculumateRewards);
            m_CycleRewardDic = new Dictionary<byte, BindInvCodeRewardInfo>(msg.m_CycleRewards);
        }

        public static void UpdateRewardInfo(RecruitRewardType type, byte level, RecruitRewardFlag flag)
        {
            // Only RecruitRewardType_ALL selects the accumulated table; every other type goes to
            // the cycle table.
            Dictionary<byte, BindInvCodeRewardInfo> rewards = type == RecruitRewardType.RecruitRewardType_ALL ? m_AcculumateRewardDic : m_CycleRewardDic;
            BindInvCodeRewardInfo info;
            // A level not yet known gets a fresh reward entry, so a flag update never fails for a
            // missing level.
            if (!rewards.TryGetValue(level, out info))
            {
                info = new BindInvCodeRewardInfo();
                rewards[level] = info;
            }
            info.m_nReceivedFlag = (byte)flag;
        }
    }
}
