/*
 * Server message listing the room's rewards. doDecode hands the whole body to
 * RewardItemElem.DecodeList, which fills the list created together with the message, and always
 * returns true.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_RoomReward : GameMsgBase
    {
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_RoomReward()
            : base(GameMsgType.MSG_S2C_RoomReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            RewardItemElem.DecodeList(DataIn, m_RewardList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RoomReward();
        }
    }
}
