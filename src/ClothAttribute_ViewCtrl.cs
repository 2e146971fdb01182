/*
 * Drives an attribute panel that either lists a stone's top attribute groups or shows a cloth's
 * attribute tags, or hides the panel entirely. Showing either view sets HasAttrInfo, then applies
 * per-index scale and position overrides to a set of neighbouring objects. SetNoneAttrView clears
 * the flag and puts those objects back to unit scale and their stored original positions. The
 * cloth view gathers the handbook attributes, adds any stone bonus per attribute group, and sorts
 * them by value before filling the tags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using PrideLor.Client.Data;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Handbook;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Common;

public class ClothAttribute_ViewCtrl : MonoBehaviour 
{
    // 服装属性总平介
    [SerializeField] GameObject     m_GoAttrInfo;
    // 左右tag
    [SerializeField] UILabel        m_LabelTips;

    // 格子
    [SerializeField] List<ClothAttribute_TagItem>       m_listTagItem = new List<ClothAttribute_TagItem>();
    // 属性
    [SerializeField] List<ClothAttribute_ChooseItem>    m_listChooseItem = new List<ClothAttribute_ChooseItem>();
    // 需要隐藏的物体
    [SerializeField] List<GameObject>                   m_listGameObject = new List<GameObject>();
    // 调整后的Scale
    [SerializeField] List<Vector3>                      m_listNewScale = new List<Vector3>();
    // 物体原始位置
    [SerializeField] List<Vector3>                      m_listOrgPosition = new List<Vector3>();
    // 调整后的位置
    [SerializeField] List<Vector3>                      m_listNewPosition = new List<Vector3>();

    /// <summary>
    /// True after StoneAttrView or ClothAttrView has run, false after SetNoneAttrView.
    /// </summary>
    bool            m_bHasAttrInfo = false;
    public bool HasAttrInfo
    {
        get { return m_bHasAttrInfo; }
    }
    #region 外部接口
    /// <summary>
    /// Undoes ResetPosition. Scale returns to one, and position returns to the entry at the same
    /// index in m_listOrgPosition. If that list is shorter than the object list, the extra objects
    /// keep their current position.
    /// </summary>
    public void SetNoneAttrView()
    {
        m_bHasAttrInfo = false;

        m_GoAttrInfo.SetActive(false);

        // 复原需要隐藏的物体
        for (int i = 0; i < m_listGameObject.Count; ++i )
        {
            GameObject go = m_listGameObject[i];

            if( go != null )
            {
                go.transform.localScale = Vector3.one;

                if (i < m_listOrgPosition.Count)
                {
                    go.transform.localPosition = m_listOrgPosition[i];
                }
            }
        }
    }

    // 宝石效果显示
    public void SetStoneAttrView(uint stoneID)
    {

        bool bIsAct = StaticData.HandbookInfoMgr.CheckHasEffectStone(stoneID);
        bIsAct = false; //根据新的需求目前所有属性都隐藏
        // 是否激活
        if (bIsAct)
        {
            StoneAttrView(stoneID);
        }
        else
        {
            SetNoneAttrView();
        }
    }

    // 服装属性效果显示
    public void SetClothAttrView(uint clothID, uint stoneID, bool isOldEffect)
    {

        CHandbookInfo info = StaticData.HandbookInfoMgr.GetHandBookInfo(clothID);
        info = null; //根据新的需求目前所有属性都隐藏
        // 是否有属性设置
        if (info != null && info.mListClothAttr.Count > 0 )
        {
            ClothAttrView(clothID, stoneID, isOldEffect);
        }
        else
        {
            SetNoneAttrView();
        }
       
    }
    #endregion

    #region 内部实现
    // 宝石属性显示
    void StoneAttrView(uint stoneID)
    {
        m_bHasAttrInfo = true;

        m_GoAttrInfo.SetActive(true);

        // tips和前面的箭头
        m_LabelTips.gameObject.SetActive(true);
        // The stone view shows only choose items and the cloth view shows only tag items, so each
        // view first hides the other kind.
        m_LabelTips.text = SystemTips.GetTipsContent("ClothAttribute_StoneActive");     

        // 先隐藏全部组件
        for (int i = 0; i < m_listTagItem.Count; ++ i)
        {
            ClothAttribute_TagItem item = m_listTagItem[i];
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        // 获取排名最前的属性类型
        List<StoneAddedValueInfo> attrList = StaticData.HandbookInfoMgr.GetTopGroupByID(stoneID, m_listChooseItem.Count);

        // The request asks for at most as many groups as there are choose items. The loop also
        // stops at attrList.Count, since fewer groups may come back.
        for (int i = 0; i < m_listChooseItem.Count && i < attrList.Count; ++i)
        {
            ClothAttribute_ChooseItem item = m_listChooseItem[i];
            StoneAddedValueInfo info = attrList[i];

            if (item != null && info != null)
            {
                item.gameObject.SetActive(true);

                item.InitAttributeTag(info.m_nGroupID, false, false);
            }
        }

        ResetPosition();
    }

    // 服装属性显示
    void ClothAttrView(uint clothID, uint stoneID, bool isOldEffect)
    {
        m_bHasAttrInfo = true;

        m_GoAttrInfo.SetActive(true);
		
        // tips和前面的箭头
        bool bIsActived = false;
        // Old effects count as active and show no tip. Otherwise, stoneID 0 means not active. A
        // nonzero stone is named in the tip when the item table knows it, and a generic active tip
        // is used when it does not.
        if (isOldEffect)
        {
            bIsActived = true;
            m_LabelTips.gameObject.SetActive(false);
        }
        else
        {
            m_LabelTips.gameObject.SetActive(true);
            if (stoneID == 0)
            {
                bIsActived = false;

                m_LabelTips.text = SystemTips.GetTipsContent("ClothAttribute_NotActive");
            }
            else
            {
                bIsActived = true;

                CItemInfo stoneInfo = StaticData.ItemDataMgr.GetByID(stoneID);
                if (stoneInfo != null)
                {
                    m_LabelTips.text = SystemTips.GetTipsContent("ClothAttribute_Actived_Name", string.Empty, stoneInfo.m_strName);
                }
                else
                {
                    m_LabelTips.text = SystemTips.GetTipsContent("ClothAttribute_Actived");
                }
            }
        }

        // 先隐藏全部组件
        for (int i = 0; i < m_listChooseItem.Count; ++i)
        {
            ClothAttribute_ChooseItem item = m_listChooseItem[i];
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }

        // 计算属性
        List<ClothAttributeInfo> attrList = new List<ClothAttributeInfo>();
        // attrList starts empty and is filled and sorted in place by CalculateClothAttr.
        CalculateClothAttr(clothID, stoneID, attrList);

        // After the descending sort, only the first tag-count attributes are shown, so the highest
        // values get the tags. bIsActived is passed to every tag.
        for (int i = 0; i < m_listTagItem.Count && i < attrList.Count; ++i)
        {
            ClothAttribute_TagItem item = m_listTagItem[i];
            ClothAttributeInfo info = attrList[i];

            if (item != null && info != null)
            {
                item.gameObject.SetActive(true);

                // 等级改为无效且改红
                item.InitAttributeTag(info.m_nAttrID, info.m_nAttrValue, true, false, bIsActived);
            }
        }

        ResetPosition();
    }

    // 计算服装属性
    void CalculateClothAttr(uint clothID, uint stoneID, List<ClothAttributeInfo> attrList)
    {
        // 服装属性先加入
        CHandbookInfo info = StaticData.HandbookInfoMgr.GetHandBookInfo(clothID);
        // A clothID with no handbook info leaves attrList empty, so no tags are shown.
        if (info != null)
        {
            List<ClothAttributeInfo> clothAttrList = info.mListClothAttr;
            for (int i = 0; i < clothAttrList.Count; ++i)
            {
                attrList.Add(ClothAttributeInfo.CopyClothAttributeInfo(clothAttrList[i]));
            }
        }

        // 如果有宝石，计算加成值
        if (stoneID != 0)
        {
            // 找到对应的属性，加上属性
            for (int i = 0; i < attrList.Count; ++i)
            {
                ClothAttributeInfo attrInfo = attrList[i];
                if (attrInfo != null)
                {
                    // Each attribute is mapped to its group, and the stone's bonus for that group
                    // is added to it. For example, a value of 10 with a group bonus of 5 becomes
                    // 15.
                    byte attrGroup = StaticData.HandbookInfoMgr.GetAttrGroupByID(attrInfo.m_nAttrID);
                    uint addedValue = StaticData.HandbookInfoMgr.GetAddedValueByAttrGroup(stoneID, attrGroup);
                    
                    attrInfo.m_nAttrValue += addedValue;
                }
            }
        }

        // 排序：属性值降序
        attrList.Sort((a, b) =>
            {
                // Negating CompareTo gives descending order, such as 15, 10, 3. List.Sort is not
                // stable, so attributes with equal values may appear in either order.
                return(-a.m_nAttrValue.CompareTo(b.m_nAttrValue));
            });
    }

    // 调整需要隐藏的物体
    void ResetPosition()
    {
        // Overrides are matched to objects by index. An object with no scale or position entry
        // keeps its current value for that property.
        for (int i = 0; i < m_listGameObject.Count; ++i)
        {
            GameObject go = m_listGameObject[i];

            if (go != null)
            {
                if (i < m_listNewScale.Count)
                {
                    go.transform.localScale = m_listNewScale[i];
                }

                if (i < m_listNewPosition.Count)
                {
                    go.transform.localPosition = m_listNewPosition[i];
                }
            }
        }
    }
    #endregion
}
