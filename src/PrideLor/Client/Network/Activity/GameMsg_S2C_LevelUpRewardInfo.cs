/*
 * Decodes the reward for a reached level in two parts of the same shape: money, BindMCoin and an
 * item list for the normal part, then the same three for the VIP part.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The reward for the level just reached, and its VIP part.
    /// </summary>
    public class GameMsg_S2C_LevelUpRewardInfo : GameMsgBase
    {
        public ushort m_nCurLevel;
        public int m_nCurMoney;
        public int m_nCurBindMCoin;
        public List<RewardItemElem> m_CurRewardList = new List<RewardItemElem>();
        public int m_nCurVIPMoney;
        public int m_nCurVIPBindMCoin;
        public List<RewardItemElem> m_CurVIPRewardList = new List<RewardItemElem>();

        public GameMsg_S2C_LevelUpRewardInfo()
            : base(GameMsgType.MSG_S2C_GetLevelUpRewardInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The level is a ushort and is read before any money field.
            m_nCurLevel = DataIn.GetUShort();
            m_nCurMoney = DataIn.GetInt();
            m_nCurBindMCoin = DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_CurRewardList);
            m_nCurVIPMoney = DataIn.GetInt();
            m_nCurVIPBindMCoin = DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_CurVIPRewardList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LevelUpRewardInfo();
        }
    }
}
