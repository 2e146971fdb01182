/*
 * A checkbox for one attribute in a search group. InitAttrInfo stores the ID, sets the icon from
 * the handbook and unchecks the box. A click passes the stored ID to the owning controller.
 */
using UnityEngine;

using PrideLor.Client.Data;
using PrideLor.Client.Data.Handbook;

public class ItemSearch_AttrChooseItem : MonoBehaviour 
{
    [SerializeField] ItemSearch_AttrChooseCtrl  m_ChooseCtrl;
    [SerializeField] UICheckbox                 m_Checkbox;      
    [SerializeField] UISprite                   m_SpriteAttr = null;    // 属性图片

    byte            m_nCurAttribute = 0;

    #region 外部接口
    public void InitAttrInfo(byte attrID)
    {
        m_nCurAttribute = attrID;
        m_SpriteAttr.spriteName = StaticData.HandbookInfoMgr.GetAttrSpriteNameByID(attrID);

        ResetChooseState();
    }

    // 复原选项框
    public void ResetChooseState()
    {
        m_Checkbox.isChecked = false;
    }
    #endregion

    #region 外部UI响应
    // 属性按钮点击
    void OnChooseAttribute()
    {
        // Before InitAttrInfo runs, the ID sent is 0.
        m_ChooseCtrl.ChooseAttr(m_nCurAttribute);
    }

    #endregion
}
