/*
 * Shows one upgrade material slot: how many of an item the main player owns against how many the
 * config requires, with the owned count tinted red when it falls short. Init returns early and
 * leaves both labels as they were if the config, the main player or the player's item store is
 * null.
 */
using UnityEngine;

using PrideLor.Client.Data;
using PrideLor.Client.Data.Role;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Logic;
using PrideLor.Client.Network.Item;

public class ClotEffectLevelUp_StuffItem : DragpanelItem {

    [SerializeField] UILabel m_LabelOwned;
    [SerializeField] UILabel m_LabelCount;
    //图标展示UI
    [SerializeField] GlobUI_GoodsItem m_GlobItem;
    public GlobUI_GoodsItem GlobItem
    {
        get { return m_GlobItem; }
    }

    public void Init(ClothEffectItemConfig itemInfo)
    {
        if (itemInfo == null)
        {
            Debug.Log("Init Cloth Effect Levelup Stuff Item Error: itemInfo is null");
            return;
        }

        if (CommonLogicData.MainPlayer == null)
        {
            Debug.Log("Init Cloth Effect Levelup Stuff Item Error: MainPlayer is null");
            return;
        }

        if (CommonLogicData.MainPlayer.RoleItem == null) 
        {
            Debug.Log("Init Cloth Effect Levelup Stuff Item Error: RoleItem is null");
            return;
        }

        // 显示拥有值
        uint haveNum = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(itemInfo.ItemID);
        // When enough is owned, the label shows the required count and not the actual holding. For
        // example, holding 7 of a required 3 reads 3/3, and holding 2 reads a red 2/3.
        if (haveNum >= itemInfo.ItemCount)
        {
            m_LabelOwned.text = itemInfo.ItemCount.ToString();
        }
        else
        {
            m_LabelOwned.text = "[ff3300]" + haveNum;
        }

        // 显示需求值
        m_LabelCount.text = string.Format("/{0}", itemInfo.ItemCount);
    }
}
