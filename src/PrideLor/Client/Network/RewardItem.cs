using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// A reward: items, then money and bind money; amounts such as contribution are added by the client.
    /// </summary>
    public class RewardItem
    {
        public List<RewardItemElem> m_ListRewardItems = new List<RewardItemElem>();
        public int m_nMoney;
        public int m_nBindMoney;
        public Dictionary<ItemNumerical_Type, int> m_DicNumericalReward = new Dictionary<ItemNumerical_Type, int>();

        public void doDecode(NetReadBuffer DataIn)
        {
            RewardItemElem.DecodeList(DataIn, m_ListRewardItems);
            m_nMoney = DataIn.GetInt();
            m_nBindMoney = DataIn.GetInt();
        }

        public void AddNumericalReward(ItemNumerical_Type type, int count)
        {
            int old;
            m_DicNumericalReward.TryGetValue(type, out old);
            m_DicNumericalReward[type] = old + count;
        }
    }
}
