/*
 * Decodes a package-opening result: type id, ushort count, two signed ints for money and bind
 * coin, then the reward list via RewardItemElem.DecodeList.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    public class GameMSG_S2C_OpenPackageResult : GameMsgBase
    {
        public uint m_typeID;
        public ushort m_Count;
        public int m_Money;
        public int m_BindMCoin;
        public List<RewardItemElem> m_ItemList = new List<RewardItemElem>();

        public GameMSG_S2C_OpenPackageResult()
            : base(GameMsgType.MSG_S2C_OpenPackageResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_typeID = DataIn.GetUInt();
            m_Count = DataIn.GetUShort();
            // The start matches the box result, but two ints come before the list, so the list is
            // read only after both of them.
            m_Money = DataIn.GetInt();
            m_BindMCoin = DataIn.GetInt();
            RewardItemElem.DecodeList(DataIn, m_ItemList);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_OpenPackageResult();
        }
    }
}
