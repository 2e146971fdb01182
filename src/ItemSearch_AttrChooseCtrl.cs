/*
 * Manages one attribute group in an item search. It loads the group's attribute IDs into its
 * choose items and keeps at most one chosen attribute, with 0 meaning none. Each choice or
 * unchoice is reported to the search UI.
 */
using UnityEngine;
using System.Collections.Generic;

using PrideLor.Client.Data;
using PrideLor.Client.Data.Handbook;

public class ItemSearch_AttrChooseCtrl : MonoBehaviour 
{
    [SerializeField] SearchUI       m_SearchCtrl;
    // 选项组
    [SerializeField] byte           m_nAttrGroup;
    // 最终选中的类型
    byte            m_nLastChooseAttrID = 0;

    // 该组类型
    List<byte>      m_nListAttrID = null;

    [SerializeField] List<ItemSearch_AttrChooseItem>    m_ListAttrItem = new List<ItemSearch_AttrChooseItem>(); // 属性类型

    public byte AttributeGroup { get { return m_nAttrGroup; } }
	#region 外部接口
    public void InitAttrChooseInfo()
    {
        if (m_nAttrGroup != 0)
        {
            m_nListAttrID = StaticData.HandbookInfoMgr.GetGroupAttrIDByGroupID(m_nAttrGroup);

            // Pairing stops at the shorter of the ID list and the item list. Leftover items are
            // not initialised.
            for (int i = 0 ; i < m_nListAttrID.Count && i < m_ListAttrItem.Count ; ++ i)
            {
                ItemSearch_AttrChooseItem item = m_ListAttrItem[i];
                if (item != null)
                {
                    item.InitAttrInfo(m_nListAttrID[i]);
                }
            }
        }
        else
        {
            Debug.Log("Init Attribute Choose Info Error: Attribute Group is 0!");
        }
    }

    // 选中属性
    public void ChooseAttr(byte attrID)
    {
        // 如果是新选中的属性，则放入“想要”里
        // 如果是重复选中的属性，则从“想要”里移除
        if (attrID != m_nLastChooseAttrID)
        {
            // The search UI gets both the new ID and the previous one, which is 0 when nothing was
            // chosen. Choosing the current ID again unchooses it instead. For example, choosing 3
            // and then 5 sends (5, 3), and choosing 5 again sends unchoose 5.
            m_SearchCtrl.ChooseAttr(attrID, m_nLastChooseAttrID);

            // 最终选中的类型
            m_nLastChooseAttrID = attrID;
        }
        else
        {
            m_SearchCtrl.UnChooseAttr(attrID);
            // 最终选中的类型
            m_nLastChooseAttrID = 0;
        }
    }

    // 复原
    public void UnChooseAttr()
    {
        // 最终选中的类型
        m_nLastChooseAttrID = 0;
        for (int i = 0; i < m_ListAttrItem.Count; ++i)
        {
            ItemSearch_AttrChooseItem item = m_ListAttrItem[i];
            if (item != null)
            {
                item.ResetChooseState();
            }
        }
    }

    // 查找该组属性是否needAttrId
    public bool CheckContainsAttrID(byte attrID)
    {
        // Requires InitAttrChooseInfo to have run with a nonzero group, because the list stays
        // null until then.
        return m_nListAttrID.Contains(attrID);
    }

	#endregion
}
