/*
 * A search panel collects either a name keyword or an item category plus up to two attribute IDs,
 * and passes them to the handler given through SetHandler. SetHandler has to be called before
 * searching, since it stores the handler and resets the panel to the hair category. Each category
 * button sends "OnClick" to the submenu FSM, turns the filter into a type code that depends on
 * which UI owns the panel, and updates the label. Attribute choices are kept oldest first and
 * capped at two. A search that goes through hides the panel.
 */
using PrideLor.Client;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using UnityEngine;

/// <summary>
/// 道具搜索 UI.
/// </summary>

public class SearchUI : MonoBehaviour
{
    //当前搜索界面所属的UI
    [SerializeField]
    private UIFlag m_UIFlagSearch = UIFlag.ui_itembag;

    //物品搜索关键字
    [SerializeField]
    private UIInput m_InputText;

    /// <summary>
    /// Shows the name of the current category; the category callbacks and InitSearch set its text.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelType;

    [SerializeField]
    PlayMakerFSM m_FsmSubMenu;

    //UI回调接口
    IUISearchHandler m_UISearchHander;

    //物品分类
    byte m_nChooseType = 0;
    //是否为仅缤纷翅膀属性
    bool m_bSearchWingOnly = false;

    //所有属性选择信息
    [SerializeField]
    private System.Collections.Generic.List<ItemSearch_AttrChooseCtrl> m_ListAttrChooseCtrl = new System.Collections.Generic.List<ItemSearch_AttrChooseCtrl>();

    /// <summary>
    /// Chosen attribute IDs, oldest first; after ChooseAttr returns it never holds more than two.
    /// </summary>
    System.Collections.Generic.List<byte> m_ListChooseAttrID = new System.Collections.Generic.List<byte>();

    public void SetHandler(IUISearchHandler handler)
    {
        // The handler is stored before InitSearch runs, and calling this again resets the category
        // to hair.
        m_UISearchHander = handler;

        InitSearch();
    }

    /// Choose One Attr
    public void ChooseAttr(byte chooseAttrID, byte unchooseAttrID)
    {
        // The replaced ID is removed before the new one is added, so a swap inside one control
        // does not use up a slot.
        if(m_ListChooseAttrID.Contains(unchooseAttrID))
        {
            m_ListChooseAttrID.Remove(unchooseAttrID);
        }

        m_ListChooseAttrID.Add(chooseAttrID);

        // With three IDs the oldest is dropped and its control unchecked. For example, [3,5] plus
        // a choice of 7 gives [3,5,7], then 3 is unchecked, leaving [5,7].
        if(m_ListChooseAttrID.Count > 2)
        {
            byte nUnChooseAttrID = m_ListChooseAttrID[0];

            UnCheckAttr(nUnChooseAttrID);

            m_ListChooseAttrID.RemoveAt(0);
        }
    }

    public void UnChooseAttr(byte attrID)
    {
        if(m_ListChooseAttrID.Contains(attrID))
        {
            m_ListChooseAttrID.Remove(attrID);
        }

        // The control is unchecked even when the ID was not in the list.
        UnCheckAttr(attrID);
    }

    void UnCheckAttr(byte attrID)
    {
        for(int i = 0; i < m_ListAttrChooseCtrl.Count; i++)
        {
            ItemSearch_AttrChooseCtrl ctrl = m_ListAttrChooseCtrl[i];

            // The loop stops at the first control that reports the ID, so only that control is
            // unchecked.
            if(ctrl != null && ctrl.CheckContainsAttrID(attrID))
            {
                ctrl.UnChooseAttr();
                return;
            }
        }
    }

    void OnChooseSearchHair()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.HAIR);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Hair");
    }

    void OnChooseSearchCoat()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.JACKET);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Coat");
    }

    void OnChooseSearchTrouser()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.PANT);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Trouser");
    }

    void OnChooseSearchShoes()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.SHOES);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Shoes");
    }

    void OnChooseSearchOther()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.OTHER);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Other");
    }

    void OnChooseSearchBadge()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.BADGE);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Badge");
    }

    void OnChooseSearchWing()
    {
        // The wing flag must be set before OnChooseItemType, because the handbook mapping reads it
        // for HANDWING.
        m_bSearchWingOnly = false;

        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.HANDWING);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Wing");
    }

    void OnChooseSearchWingOnly()
    {
        m_bSearchWingOnly = true;

        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.HANDWING);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_WingOnly");
    }

    void OnChooseSearchHandy()
    {
        m_bSearchWingOnly = false;

        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.HANDWING);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Handy");
    }

    void OnChooseSearchWeddingRing()
    {
        m_FsmSubMenu.SendEvent("OnClick");
        OnChooseItemType(ItemBagFilter.WEDDINGRING);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_BadgeRing");
    }

	//道具物品
	void OnChooseSearchProp()
	{
		m_FsmSubMenu.SendEvent("OnClick");
		OnChooseItemType(ItemBagFilter.PROPS);
		m_LabelType.text = SystemTips.GetTipsContent("Goods_Props");
	}

    void OnChooseItemType(ItemBagFilter filter)
    {
        // The item bag uses the filter's own numeric value; the mall and the handbook use their
        // own codes. If the flag is none of these three, m_nChooseType keeps its old value.
        if(m_UIFlagSearch == UIFlag.ui_itembag)
        {
            m_nChooseType = (byte)filter;
        }
        else if (m_UIFlagSearch == UIFlag.ui_mall)
        {
            switch (filter)
            {
                case ItemBagFilter.HAIR:
                    m_nChooseType = 4;
                    break;
                case ItemBagFilter.JACKET:
                    m_nChooseType = 5;
                    break;
                case ItemBagFilter.PANT:
                    m_nChooseType = 6;
                    break;
                case ItemBagFilter.SHOES:
                    m_nChooseType = 7;
                    break;
				case ItemBagFilter.PROPS:
					m_nChooseType = 8;
					break;
                case ItemBagFilter.BADGE:
                    m_nChooseType = 9;
                    break;
                // In the mall the wing-only flag is not read, so every HANDWING choice gives 10.
                case ItemBagFilter.HANDWING:
                    m_nChooseType = 10;
                    break;
                case ItemBagFilter.WEDDINGRING:
                    m_nChooseType = 13;
                    break;
                case ItemBagFilter.OTHER:
                    m_nChooseType = 11;
                    break;
                // A filter with no case here sets 0 and logs.
                default:
                    m_nChooseType = 0;
                    Debug.Log("On Choose Item Filter Error!");
                    break;
            }
        }
        else if (m_UIFlagSearch == UIFlag.ui_handbook)
        {
            // PROPS has no case in this switch, so in the handbook it falls to default and gives
            // 0.
            switch (filter)
            {
                case ItemBagFilter.HAIR:
                    m_nChooseType = 1;
                    break;
                case ItemBagFilter.JACKET:
                    m_nChooseType = 2;
                    break;
                case ItemBagFilter.PANT:
                    m_nChooseType = 3;
                    break;
                case ItemBagFilter.SHOES:
                    m_nChooseType = 4;
                    break;
                case ItemBagFilter.BADGE:
                    m_nChooseType = 7;
                    break;
                case ItemBagFilter.HANDWING:
                    // Handbook example: the wing-only button gives 6, while the wing and handy
                    // buttons give 5.
                    if(m_bSearchWingOnly)
                    {
                        m_nChooseType = 6;
                    }
                    else
                    {
                        m_nChooseType = 5;
                    }
                    break;
                case ItemBagFilter.WEDDINGRING:
                    m_nChooseType = 9;
                    break;
                case ItemBagFilter.OTHER:
                    m_nChooseType = 8;
                    break;
                default:
                    m_nChooseType = 0;
                    Debug.Log("On Choose Item Filter Error!");
                    break;
            }
        }
    }

    void OnClickCloseBtn()
    {
        // This only hides the object; the chosen category and attributes stay as they are.
        this.gameObject.SetActive(false);
    }

    void OnClickSearchName()
    {
        // With no handler or an empty keyword, nothing is sent and the panel stays open.
        if(m_UISearchHander != null && !string.IsNullOrEmpty(m_InputText.text))
        {
            m_UISearchHander.OnSearchName(m_InputText.text);//根据名字搜索

            OnClickCloseBtn();
        }
    }

    void OnClickSearchAttribute()
    {
        // The list object itself is passed, not a copy, so a handler that keeps it will see later
        // changes.
        if (m_UISearchHander != null && m_ListChooseAttrID.Count > 0)
        {
            m_UISearchHander.OnSearchAttribute(m_nChooseType, m_ListChooseAttrID);//根据效果搜索

            OnClickCloseBtn();
        }
    }

    void Start()
    { 
         GlobalFunc.SetFont(this.gameObject);
    }

    void InitSearch()
    {
        // The category resets to hair, but the chosen attribute ID list is left as it was.
        OnChooseItemType(ItemBagFilter.HAIR);
        m_LabelType.text = SystemTips.GetTipsContent("Goods_Hair");

        for (int i = 0; i < m_ListAttrChooseCtrl.Count; i++)
        {
            ItemSearch_AttrChooseCtrl ctrl = m_ListAttrChooseCtrl[i];
            if (ctrl != null)
            {
                // Null entries in the serialized list are skipped.
                ctrl.InitAttrChooseInfo();
            }
        }
    }
}
