/*
 * Reads three ints in the order hour, minute, money, then the item list into the list created at
 * construction; this order must match the server's.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The hourly online reward: the time it was given, its coins and items.
    /// </summary>
    public class GameMsg_S2C_InTimeOnlineReward : GameMsgBase
    {
        public int m_nRewardHour;
        public int m_nRewardMinute;
        public int m_nRewardMoney;
        public List<RewardItemElem> m_RewardItemList = new List<RewardItemElem>();

        public GameMsg_S2C_InTimeOnlineReward()
            : base(GameMsgType.MSG_S2C_InTimeOnlineReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Hour and minute come as two separate ints, for example 20 and 30 for half past eight
            // in the evening, and are stored as received, with no range check.
            m_nRewardHour = DataIn.GetInt();
            m_nRewardMinute = DataIn.GetInt();
            m_nRewardMoney = DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_RewardItemList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InTimeOnlineReward();
        }
    }
}
