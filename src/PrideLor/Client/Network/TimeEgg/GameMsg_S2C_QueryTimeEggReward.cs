/*
 * Server reply listing time egg rewards. A leading int is read and dropped, then
 * RewardItemElem.DecodeList fills m_listReward.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.TimeEgg
{
    public class GameMsg_S2C_QueryTimeEggReward : GameMsgBase
    {
        public List<RewardItemElem> m_listReward = new List<RewardItemElem>();

        public GameMsg_S2C_QueryTimeEggReward()
            : base(GameMsgType.MSG_S2C_QueryTimeEggReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Read only to move past it; its value is not kept.
            DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_listReward);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QueryTimeEggReward();
        }
    }
}
