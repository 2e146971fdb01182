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
            m_nCurLevel = DataIn.GetUShort();
            m_nCurMoney = DataIn.GetInt();
            m_nCurBindMCoin = DataIn.GetInt();
            m_CurRewardList.Clear();
            ushort curRewardListCount = DataIn.GetUShort();
            for (int i = 0; i < curRewardListCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_CurRewardList.Add(item);
            }
            m_nCurVIPMoney = DataIn.GetInt();
            m_nCurVIPBindMCoin = DataIn.GetInt();
            m_CurVIPRewardList.Clear();
            ushort curVIPRewardListCount = DataIn.GetUShort();
            for (int i = 0; i < curVIPRewardListCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_CurVIPRewardList.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LevelUpRewardInfo();
        }
    }
}
