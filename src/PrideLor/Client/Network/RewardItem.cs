using System.Collections.Generic;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// A reward: items, then money and bind money.
    /// </summary>
    public class RewardItem
    {
        public List<RewardItemElem> m_ListRewardItems = new List<RewardItemElem>();
        public int m_nMoney;
        public int m_nBindMoney;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_ListRewardItems.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                RewardItemElem elem = new RewardItemElem();
                elem.doDecode(DataIn);
                m_ListRewardItems.Add(elem);
            }
            m_nMoney = DataIn.GetInt();
            m_nBindMoney = DataIn.GetInt();
        }
    }
}
