/*
 * Server result of a VIP extra reward request: an error byte, the reward type byte, then a ushort
 * count and that many RewardItem records.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_RequestVipExtraRewardRes : GameMsgBase
    {
        public byte m_nErrorType;
        public byte m_nVipRewardType;
        public List<RewardItem> m_ListStudioReward = new List<RewardItem>();

        public GameMsg_S2C_RequestVipExtraRewardRes()
            : base(GameMsgType.MSG_S2C_RequestVipExtraRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_nVipRewardType = DataIn.GetByte();
            // The list is read whatever the error byte holds. It is cleared first, so a count of 0
            // leaves it empty.
            m_ListStudioReward.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItem item = new RewardItem();
                item.doDecode(DataIn);
                m_ListStudioReward.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestVipExtraRewardRes();
        }
    }
}
