/*
 * Fills a fixed pool of material slots from a list of effect item configs and hides the unused
 * slots. It passes item data to a pick button and tells that button to destroy its item both on
 * Hide and when this object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Network.Item;

public class ClotEffectLevelUp_StuffList : MonoBehaviour {

    [SerializeField] ClotEffectLevelUp_StuffItem[] m_ArrayItem;
    [SerializeField] ClothEffect_LevelUpPickBtn m_PickBtn;

    // 全部隐藏
    public void Hide()
    {
        for (int i = 0; i < m_ArrayItem.Length; ++i)
        {
            m_ArrayItem[i].gameObject.SetActive(false);
        }

        DestroyPickBtn();
    }
	
    // 初始化列表
    public void InitItemList(List<ClothEffectItemConfig> itemList)
    {
        // i counts the filled slots so that the trailing loop hides only the rest. Configs beyond
        // the pool size are dropped: 5 configs in 3 slots fill all 3, while 2 configs leave slot
        // index 2 hidden. A null list hides every slot.
        int i = 0;
        if (itemList != null)
        {
            for (int k = 0; k < itemList.Count; ++ k)
            {
                if (k < m_ArrayItem.Length)
                {
                    ClotEffectLevelUp_StuffItem item = m_ArrayItem[k];
                    item.gameObject.SetActive(true);
                    item.Init(itemList[k]);
                    // The icon is set after Init, so it is still filled when Init returns early on
                    // missing player data.
                    item.GlobItem.InitGlobItem(itemList[k].ItemID, itemList[k].ItemCount, itemList[k].ValidTime);
                    ++i;
                }
            }
        }

        for (; i < m_ArrayItem.Length; ++i)
        {
            m_ArrayItem[i].gameObject.SetActive(false);
        }
    }

    // 初始化获得按钮
    public void InitIcon(CItemBase itemBase)
    {
        m_PickBtn.InitIcon(itemBase);
    }

    void OnDestroy()
    {
        DestroyPickBtn();
    }

    void DestroyPickBtn()
    {
        if (m_PickBtn != null)
        {
            m_PickBtn.DestroyItem();
        }
    }
}
