/*
 * Static entry points for the long-acting recharge messages, level changes and cache clearing;
 * none of them reads its argument or keeps any state.
 */
using PrideLor.Client.Network.Charge;

namespace PrideLor.Client.Logic.Charge
{
    public static class ReChargeCumulationData
    {
        public static void SetReChargeInfo(GameMsg_S2C_GetLongActingRechargeInfo msg)
        {
        }

        public static void SetReChargeUsers(GameMsg_S2C_GetLongActingRechargeBroadcast msg)
        {
        }

        public static void AddLevel()
        {
        }

        public static void ClearReChargeCache()
        {
        }
    }
}
