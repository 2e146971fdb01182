/*
 * Decodes the reward for blessing a friend: an int amount of money followed by a reward item list,
 * read in that order.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_BlessFriendSuc : GameMsgBase
    {
        public int m_RewardMoney;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_BlessFriendSuc()
            : base(GameMsgType.MSG_S2C_BlessFriendSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RewardMoney = DataIn.GetInt();
            // The list is the one built at construction, so the field is never null even when no
            // items arrive.
            RewardItemElem.DecodeList(DataIn, m_RewardList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BlessFriendSuc();
        }
    }
}
