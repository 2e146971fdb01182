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
            m_RewardList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_RewardList.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RoomReward();
        }
    }
}
