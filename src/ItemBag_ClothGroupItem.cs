/*
 * One cell of the cloth group list. It shows a group's ID, editable name and VIP lock, and
 * forwards selection and renames to the ItemBag_ClothGroup panel. OnCellCreate reads the objects
 * in the order ItemBag_ClothGroupList attaches them. OnCellShow redraws only when the data, the
 * input text or the lock state differs from what the cell last drew.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Item;
using UnityEngine;
using PrideLor.Client.Logic;

public class ItemBag_ClothGroupItem : MonoBehaviour{

    [SerializeField]
    private UILabel m_GroupID;

    [SerializeField]
    private UIInput m_GroupName;

    [SerializeField]
    private UISprite m_LockIcon;

    [SerializeField]
    private UISprite m_VipIcon;

    [SerializeField]
    private BoxCollider m_Block;

    [SerializeField]
    private UIDragPanelContents[] m_Contents;

    /// <summary>
    /// Last name drawn from data; it restores an emptied input and lets unchanged names go unsent.
    /// </summary>
    private string m_strClothGroupName = string.Empty;

    private ItemBag_ClothGroup m_Control;
    
    /// <summary>
    /// These three fields cache what was last drawn and are compared in OnCellShow.
    /// </summary>
    private ClothGroupInfo m_ClothGroupInfo;
    private byte m_nClothGroupID;
    private bool m_bIsLock;

    private void SetClothGroupItem(ClothGroupInfo info)
    {
        if (info == null)
        {
            Debug.Log("Set Cloth Group Item Error: info is null");
            return;
        }

        m_GroupID.text = info.m_nGroupID.ToString();
        m_GroupName.text = info.m_strGroupName;

        // A group is locked only when it needs a VIP level and the player is not a VIP at or above
        // it; a null player counts as locked. E.g. a requirement of 3 with VIP level 2 locks it,
        // and VIP level 3 unlocks it. When locked, the lock icon and the m_Block object are shown.
        if (info.m_nVipLevReq > 0)
        {
            PlayerBase player = CommonLogicData.MainPlayer;

            if (player != null && player.RoleAttr != null && player.RoleAttr.IsVIP && player.RoleAttr.VIPLevel >= info.m_nVipLevReq)
            {
                m_bIsLock = false;
                
                m_LockIcon.gameObject.SetActive(false);
                m_Block.gameObject.SetActive(false);
            }
            else
            {
                m_bIsLock = true;
                
                m_LockIcon.gameObject.SetActive(true);
                m_Block.gameObject.SetActive(true);
            }
        }
        else
        {
            m_bIsLock = false;
            
            m_LockIcon.gameObject.SetActive(false);
            m_Block.gameObject.SetActive(false);
        }

        if (info.m_nVipLevReq > 0)
        {
            m_VipIcon.gameObject.SetActive(true);
            // The sprite name is built from the level, e.g. a requirement of 5 gives "vip_5", and
            // its scale is taken from the atlas.
            m_VipIcon.spriteName = "vip_" + info.m_nVipLevReq.ToString();
            m_VipIcon.transform.localScale = GlobalFunc.SpriteScale(m_VipIcon.atlas, m_VipIcon.spriteName);
        }
        else
        {
            m_VipIcon.gameObject.SetActive(false);
        }

        // The cache is written after the widgets, so later comparisons match what is on screen.
        m_ClothGroupInfo = info;
        m_nClothGroupID = info.m_nGroupID;
        m_strClothGroupName = info.m_strGroupName;
    }

    void OnCellCreate(List<object> attachData)
    {
        // Index 0 must be the ItemBag_ClothGroup and index 1 the UIDraggablePanel. Every content
        // piece is tied to that panel, so dragging on the cell scrolls the list.
        m_Control = (ItemBag_ClothGroup)attachData[0];

        var drag= (UIDraggablePanel)attachData[1];

        int count = m_Contents.Length;
        for (int i = 0; i < count; i++)
        {
            m_Contents[i].draggablePanel = drag;
        }
    }

    void OnCellAdd()
    {
        GlobalFunc.SetFont(gameObject);
    }

    void OnCellShow(object refreshData)
    {
        var data = (ClothGroupInfo)refreshData;
        if (data != null)
        {
            // Computed the same way as m_bIsLock in SetClothGroupItem, so the two can be compared.
            bool lockflag = false;

            if (data.m_nVipLevReq > 0)
            {
                PlayerBase player = CommonLogicData.MainPlayer;

                if (player != null && player.RoleAttr != null && player.RoleAttr.IsVIP&& player.RoleAttr.VIPLevel >= data.m_nVipLevReq)
                {
                    lockflag = false;
                }
                else
                {
                    lockflag = true;
                }
            }

            // Redraw when the data is a different instance, its ID or name changed, the input text
            // no longer matches the data's name, or the lock state flipped, for instance after the
            // VIP level rose.
            if (m_ClothGroupInfo == null 
                || m_ClothGroupInfo != data
                || m_nClothGroupID != data.m_nGroupID
                || !m_strClothGroupName.Equals(data.m_strGroupName)
                || !m_GroupName.text.Equals(data.m_strGroupName)
                || !m_bIsLock.Equals(lockflag))
            {
                SetClothGroupItem(data);
            }
        }
    }

    /// <summary>
    /// 选择套装
    /// </summary>
    void OnSelectClothGroup()
    {
        // m_Control stays null until OnCellCreate has run.
        if (m_Control != null)
        {
            m_Control.SelectClothGroup(m_nClothGroupID);
        }
    }

    //套装名字未修改不发送修改协议
    void OnFinishInput()
    {
        // An emptied input falls back to the last drawn name, so an empty name is never sent.
        if (m_GroupName.text.Length == 0)
        {
            m_GroupName.text = m_strClothGroupName;
        }

        if (!m_GroupName.text.Equals(m_strClothGroupName))
        {
            m_Control.UpdateClothGroupName(m_nClothGroupID, m_GroupName.text);
        }
    }
}
