using System.Collections.Generic;

namespace PrideLor.Client.Network.TimeEgg
{
    public class GameMsg_S2C_QueryTimeEggReward : GameMsgBase
    {
        public int m_nMoney;
        public List<RewardItemElem> m_listReward = new List<RewardItemElem>();

        public GameMsg_S2C_QueryTimeEggReward()
            : base(GameMsgType.MSG_S2C_QueryTimeEggReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nMoney = DataIn.GetInt();
            m_listReward.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listReward.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QueryTimeEggReward();
        }
    }
}
