/*
 * Decodes a box-opening result: the box type id, a ushort m_Count, then the reward list filled by
 * RewardItemElem.DecodeList.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    public class GameMSG_S2C_OpenBoxResult : GameMsgBase
    {
        public uint m_typeID;
        public ushort m_Count;
        public List<RewardItemElem> m_ItemList = new List<RewardItemElem>();

        public GameMSG_S2C_OpenBoxResult()
            : base(GameMsgType.MSG_S2C_OpenBoxResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_typeID = DataIn.GetUInt();
            // m_Count is read as its own field and is not used to size m_ItemList; DecodeList
            // reads the list by itself.
            m_Count = DataIn.GetUShort();
            RewardItemElem.DecodeList(DataIn, m_ItemList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_OpenBoxResult();
        }
    }
}
