/*
 * Server sync of the role's time eggs and their costs. It carries a ushort-counted list of eggs,
 * each read field by field, then a ushort-counted list of RewardItemElem costs, with both lists
 * cleared before refilling.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.TimeEgg
{
    public class GameMsg_S2C_SyncRoleTimeEggInfo : GameMsgBase
    {
        public List<TimeEggInfo> m_listTimeEgg = new List<TimeEggInfo>();
        public List<RewardItemElem> m_listCost = new List<RewardItemElem>();

        public GameMsg_S2C_SyncRoleTimeEggInfo()
            : base(GameMsgType.MSG_S2C_SyncRoleTimeEggInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_listTimeEgg.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                TimeEggInfo egg = new TimeEggInfo();
                // Each egg is read inline in this order: scene id, end time, couple role id, then
                // the couple's name string.
                egg.m_SceneID = DataIn.GetUInt();
                egg.m_EndTime = DataIn.GetUInt();
                egg.m_CoupleRoleID = DataIn.GetUInt();
                egg.m_CoupleRoleName = DataIn.GetPerfixString();
                m_listTimeEgg.Add(egg);
            }
            m_listCost.Clear();
            // The count variable is reused for the cost list, which starts right after the last
            // egg.
            count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listCost.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncRoleTimeEggInfo();
        }
    }
}
