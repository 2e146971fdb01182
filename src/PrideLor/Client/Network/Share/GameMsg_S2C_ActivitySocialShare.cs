/*
 * Server message for a share activity: a one-byte UI flag, then a ushort count and that many
 * RewardItem records, each decoded by the item itself.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Share
{
    /// <summary>
    /// A share activity's reward: the window it came from and the rewards.
    /// </summary>
    public class GameMsg_S2C_ActivitySocialShare : GameMsgBase
    {
        public byte m_nUIFlag;
        public List<RewardItem> m_ListStudioReward = new List<RewardItem>();

        public GameMsg_S2C_ActivitySocialShare()
            : base(GameMsgType.MSG_S2C_ActivitySocialShare)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nUIFlag = DataIn.GetByte();
            // Cleared before filling so a reused message shows only this reward set; with a count
            // of 0 the list stays empty.
            m_ListStudioReward.Clear();
            ushort listStudioRewardCount = DataIn.GetUShort();
            for (int i = 0; i < listStudioRewardCount; ++i)
            {
                RewardItem info = new RewardItem();
                info.doDecode(DataIn);
                m_ListStudioReward.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ActivitySocialShare();
        }
    }
}
