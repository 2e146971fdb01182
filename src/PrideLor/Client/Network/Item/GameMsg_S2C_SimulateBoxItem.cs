/*
 * Decodes a simulated box opening as two lists: rewards via RewardItemElem.DecodeList, then a
 * ushort count of ints added to m_ItemCount.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// The items a simulated box opening gave, each with how many times it came out.
    /// </summary>
    public class GameMsg_S2C_SimulateBoxItem : GameMsgBase
    {
        public List<RewardItemElem> m_ItemList = new List<RewardItemElem>();
        public List<int> m_ItemCount = new List<int>();

        public GameMsg_S2C_SimulateBoxItem()
            : base(GameMsgType.MSG_S2C_SimulateBoxItem)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            RewardItemElem.DecodeList(DataIn, m_ItemList);
            // Only m_ItemCount is cleared here. The two lengths come from separate counts and are
            // not checked to match, so pairing entries by index needs equal counts in the payload.
            m_ItemCount.Clear();
            ushort timesCount = DataIn.GetUShort();
            for (int i = 0; i < timesCount; ++i)
            {
                m_ItemCount.Add(DataIn.GetInt());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SimulateBoxItem();
        }
    }
}
