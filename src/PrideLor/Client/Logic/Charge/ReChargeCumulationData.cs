using System.Collections.Generic;
using PrideLor.Client.Network.Charge;

namespace PrideLor.Client.Logic.Charge
{
    public static class ReChargeCumulationData
    {
        public static uint m_nRewardLevel = 0;
        public static List<ReChargeRewardParam> m_ReChargeParams = new List<ReChargeRewardParam>();
        public static List<string> m_ReChargeUsers = new List<string>();

        public static void SetReChargeInfo(GameMsg_S2C_GetLongActingRechargeInfo msg)
        {
            m_nRewardLevel = msg.m_nRewardLevel;
            m_ReChargeParams = new List<ReChargeRewardParam>(msg.m_ReChargeParams);
        }

        public static void SetReChargeUsers(GameMsg_S2C_GetLongActingRechargeBroadcast msg)
        {
            m_ReChargeUsers = new List<string>(msg.m_listRoleNames);
        }

        public static void AddLevel()
        {
            m_nRewardLevel++;
        }

        public static void ClearReChargeCache()
        {
            m_nRewardLevel = 0;
            m_ReChargeParams.Clear();
            m_ReChargeUsers.Clear();
        }
    }
}
