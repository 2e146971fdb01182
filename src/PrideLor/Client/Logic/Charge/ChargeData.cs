/*
 * Static cache of the charge reward rules, with a flag set once they arrive, plus the first-charge
 * rewards and a recharge blacklist. ClearChargeCache returns everything to its empty starting
 * state.
 */
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Charge;

namespace PrideLor.Client.Logic.Charge
{
    public static class ChargeData
    {
        public static bool InitRewardRuleFlag = false;
        public static List<ChargeRuleMsg> ChargeRewardRuleList = new List<ChargeRuleMsg>();
        public static List<RewardItemElem> FirstChargeRewardsList = new List<RewardItemElem>();
        public static List<string> RechargeBlacklist = new List<string>();

        public static void SerializeChargeRewardRules(List<ChargeRuleMsg> rules)
        {
            // Copying keeps later changes to the caller's list out of the cache; the rule objects
            // themselves are shared.
            ChargeRewardRuleList = new List<ChargeRuleMsg>(rules);
            InitRewardRuleFlag = true;
        }

        public static void SerializeFirstChargeRewardRules(List<ChargeRuleMsg> rules)
        {
        }

        public static void ClearChargeCache()
        {
            // Fresh lists are made instead of calling Clear, so anyone still holding an old list
            // keeps its contents.
            InitRewardRuleFlag = false;
            ChargeRewardRuleList = new List<ChargeRuleMsg>();
            FirstChargeRewardsList = new List<RewardItemElem>();
            RechargeBlacklist = new List<string>();
        }
    }
}
