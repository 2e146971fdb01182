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
    }
}
