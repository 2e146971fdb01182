/*
 * Defines charge-related messages: requests that send only their message type, and replies decoded
 * from the network buffer. ChargeRuleMsg reads six ints in fixed order. Both the first-payment
 * rewards reply and the recharge rules reply reuse it, reading a ushort rule count and then that
 * many rules. Reply lists are created with each object, so a zero count gives an empty list rather
 * than null, and most are cleared before decoding. In the quota reply, later fields are present
 * only when earlier flags in the same buffer are set.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// 充值规则
    /// </summary>
    public class ChargeRuleMsg
    {
        /// <summary>
        /// 充值规则区间下限
        /// </summary>
        public int m_nChargeRangeLower;
        /// <summary>
        /// 充值规则区间上限
        /// </summary>
        public int m_nChargeRangeUpper;
        /// <summary>
        /// 充值规则内魔钻转交易券比例 10魔钻:1交易券，则为10:1
        /// </summary>
        public int m_nChargeMcoinRatio;
        /// <summary>
        /// 充值区间内交易券上限
        /// </summary>
        public int m_nChargeMcoinQuota;
        /// <summary>
        /// 充值规则区间内魔钻转G点券比例
        /// </summary>
        public int m_nChargeMoneyRatio;
        /// <summary>
        /// 充值区间内G点券上限
        /// </summary>
        public int m_nChargeMoneyQuota;

        /// <summary>
        /// 反序列化
        /// </summary>
        public bool doDecode(NetReadBuffer dataIn)
        {
            // Read order is the wire layout: range bounds, then the Mcoin ratio and quota, then
            // the Money ratio and quota. Changing it shifts every later field.
            m_nChargeRangeLower = dataIn.GetInt();
            m_nChargeRangeUpper = dataIn.GetInt();
            m_nChargeMcoinRatio = dataIn.GetInt();
            m_nChargeMcoinQuota = dataIn.GetInt();
            m_nChargeMoneyRatio = dataIn.GetInt();
            m_nChargeMoneyQuota = dataIn.GetInt();

            return true;
        }
    }
    /// <summary>
    /// Decodes two ints, m_Money then m_Mcoin, followed by a ushort-counted list of RewardItemElem
    /// entries.
    /// </summary>
    public class GameMsg_S2C_FinishedFirstPayment : GameMsgBase
    {
        public int m_Money;
        public int m_Mcoin;
        public List<RewardItemElem> m_listRewards = new List<RewardItemElem>();
        public GameMsg_S2C_FinishedFirstPayment()
            : base(GameMsgType.MSG_S2C_FinishedFirstPayment)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Money = DataIn.GetInt();
            m_Mcoin = DataIn.GetInt();
            // Clearing first makes a second doDecode on the same instance replace the list instead
            // of appending to it.
            m_listRewards.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem info = new RewardItemElem();
                // Each RewardItemElem reads its own bytes, so elements are decoded strictly one
                // after another.
                info.doDecode(DataIn);
                m_listRewards.Add(info);
            }

            return true;
        }

        /// <summary>
        /// Returns an empty instance; its fields hold data only after doDecode.
        /// </summary>
        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FinishedFirstPayment();
        }
    }


    /// <summary>
    /// Request with no payload; doEncode writes nothing and returns true.
    /// </summary>
    public class GameMsg_C2S_GetFirstPaymentRewards : GameMsgBase
    {
        public GameMsg_C2S_GetFirstPaymentRewards()
            : base(GameMsgType.MSG_C2S_GetFirstPaymentRewards)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }

    /// <summary>
    /// Decodes rules first, then rewards. The sections must be read in this order because each
    /// count sits directly before its items.
    /// </summary>
    public class GameMsg_S2C_GetFirstPaymentRewardsRes : GameMsgBase
    {
        /// <summary>
        /// 充值规则列表
        /// </summary>
        public List<ChargeRuleMsg> m_RuleList = new List<ChargeRuleMsg>();
        public List<RewardItemElem> m_listRewards = new List<RewardItemElem>();
        public GameMsg_S2C_GetFirstPaymentRewardsRes()
            : base(GameMsgType.MSG_S2C_GetFirstPaymentRewardsRes)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Each list is cleared just before its own section is read, so a reused instance holds
            // only the latest reply.
            m_RuleList.Clear();
            ushort rulecount = DataIn.GetUShort();
            for (int i = 0; i < rulecount; ++i)
            {
                ChargeRuleMsg info = new ChargeRuleMsg();
                info.doDecode(DataIn);
                m_RuleList.Add(info);
            }

            m_listRewards.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem info = new RewardItemElem();
                info.doDecode(DataIn);
                m_listRewards.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetFirstPaymentRewardsRes();
        }
    }


    /// <summary>
    /// 首充礼包和充值返利2个功能是否开启
    /// </summary>
    public class GameMsg_S2C_FirstPaymentStateChange : GameMsgBase
    {
        /// <summary>
        /// Read as one bool; this flag is the whole payload.
        /// </summary>
        public bool m_bFirstPaymentRewardsIsOpen;

        public GameMsg_S2C_FirstPaymentStateChange()
            : base(GameMsgType.MSG_S2C_FirstPaymentStateChange)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bFirstPaymentRewardsIsOpen = DataIn.GetBool();
            
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FirstPaymentStateChange();
        }
    }


    /// <summary>
    /// Sends only the message type; there is no payload.
    /// </summary>
    public class GameMsg_C2S_RechargeRewardEnable : GameMsgBase
    {
        public GameMsg_C2S_RechargeRewardEnable()
            : base(GameMsgType.MSG_C2S_RechargeRewardEnable)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }


    public class GameMsg_S2C_RechargeRewardsEnableSuc : GameMsgBase
    {
        /// <summary>
        /// The reply's only field, read as a single bool.
        /// </summary>
        public bool m_bRewardOpenFlag;

        public GameMsg_S2C_RechargeRewardsEnableSuc()
            : base(GameMsgType.MSG_S2C_RechargeRewardsEnableSuc)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bRewardOpenFlag = DataIn.GetBool();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RechargeRewardsEnableSuc();
        }
    }


    /// <summary>
    /// 获取充值返利规则
    /// </summary>
    public class GameMsg_C2S_GetRechargeRewardsRules : GameMsgBase
    {
        public GameMsg_C2S_GetRechargeRewardsRules()
            : base(GameMsgType.MSG_C2S_GetRechargeRewardsRules)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }


    public class GameMsg_S2C_GetRechargeRewardsRulesSuc : GameMsgBase
    {
        /// <summary>
        /// 充值规则列表
        /// </summary>
        public List<ChargeRuleMsg> m_RuleList = new List<ChargeRuleMsg>();

        public GameMsg_S2C_GetRechargeRewardsRulesSuc()
            : base(GameMsgType.MSG_S2C_GetRechargeRewardsRulesSuc)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RuleList.Clear();
            // A ushort rule count, followed by that many ChargeRuleMsg records of six ints each.
            ushort rulecount = DataIn.GetUShort();
            for (int i = 0; i < rulecount; ++i)
            {
                ChargeRuleMsg info = new ChargeRuleMsg();
                info.doDecode(DataIn);
                m_RuleList.Add(info);
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRechargeRewardsRulesSuc();
        }
    }

    /// <summary>
    /// 获取定额充值信息
    /// </summary>
    public class GameMsg_C2S_RequsetQuotaInfo : GameMsgBase
    {
        public GameMsg_C2S_RequsetQuotaInfo()
            : base(GameMsgType.MSG_C2S_RequsetQuotaInfo)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }


    /// <summary>
    /// Quota reply whose layout depends on two flags read from the buffer itself.
    /// </summary>
    public class GameMSG_S2C_QuotaRecharge : GameMsgBase
    {
        public bool m_bQuotaOpenFlag;
        public bool m_bIsSucceedReturn;
        public UInt32 m_nGiftToPtBind;
        public List<QuotaRechargeInfo> m_InfoList = new List<QuotaRechargeInfo>();

        public GameMSG_S2C_QuotaRecharge()
            : base(GameMsgType.MSG_S2C_QuotaRecharge)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bQuotaOpenFlag = DataIn.GetBool();

            // When the open flag is false nothing else is read, and m_InfoList, m_bIsSucceedReturn
            // and m_nGiftToPtBind keep whatever values they had.
            if (m_bQuotaOpenFlag)
            {
                ushort listLen = DataIn.GetUShort();
                // Entries are appended in wire order; each QuotaRechargeInfo decodes its own
                // bytes.
                for (int idx = 0; idx < listLen; ++idx)
                {
                    QuotaRechargeInfo tmpInfo = new QuotaRechargeInfo();
                    tmpInfo.doDecode(DataIn);
                    m_InfoList.Add(tmpInfo);
                }

                // This flag follows the list, so every list entry must be fully read before the
                // flag can be read from the right place.
                m_bIsSucceedReturn = DataIn.GetBool();
                if (m_bIsSucceedReturn)
                {
                    // m_nGiftToPtBind is in the buffer only when the success flag is true;
                    // otherwise it is not read and keeps its prior value.
                    m_nGiftToPtBind = DataIn.GetUInt();
                }
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_QuotaRecharge();
        }
    }
    /// <summary>
    /// 获取连续充值参与信息
    /// </summary>
    public class GameMsg_C2S_GetLongActingRechargeInfo : GameMsgBase
    {
        public GameMsg_C2S_GetLongActingRechargeInfo()
            : base(GameMsgType.MSG_C2S_GetLongActingRechargeInfo)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
    /// <summary>
    /// 获取连续充值参与信息
    /// </summary>
    public class GameMsg_S2C_GetLongActingRechargeInfo : GameMsgBase
    {
        /// <summary>
        /// Read after the parameter list, as the last field of the reply.
        /// </summary>
        public UInt32 m_nRewardLevel;
        public List<ReChargeRewardParam> m_ReChargeParams = new List<ReChargeRewardParam>();
        public GameMsg_S2C_GetLongActingRechargeInfo()
            : base(GameMsgType.MSG_S2C_GetLongActingRechargeInfo)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            bool bRet = false;
            // A null buffer returns false and leaves both fields untouched.
            if (DataIn != null)
            {
                ushort listLen = DataIn.GetUShort();
                // Cleared after the count is read and before filling, so a reused instance holds
                // only this reply's entries.
                m_ReChargeParams.Clear();
                for (int idx = 0; idx < listLen; ++idx)
                {
                    ReChargeRewardParam tempParam = new ReChargeRewardParam();
                    tempParam.doDecode(DataIn);
                    m_ReChargeParams.Add(tempParam);
                }
                // Read last, after every ReChargeRewardParam has consumed its bytes.
                m_nRewardLevel = DataIn.GetUInt();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetLongActingRechargeInfo();
        }
    }
}
