using System.Collections.Generic;
using System.Text;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// The rewards of a notice, one line each: item name and count, shown in the order given.
/// </summary>
public class RewardUI_RewardList : MonoBehaviour
{
    [SerializeField]
    private UILabel m_ItemLabel;

    public void InitItemList(List<RewardItemElem> itemList, int nMoney, int nBindMoney)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < itemList.Count; i++)
        {
            CItemInfo info = StaticData.ItemDataMgr.GetByID(itemList[i].m_nItemID);
            string name = info != null ? info.m_strName : itemList[i].m_nItemID.ToString();
            builder.Append(name).Append(" x").Append(itemList[i].m_nCount).Append('\n');
        }
        m_ItemLabel.text = builder.ToString().TrimEnd('\n');
    }
}
