/*
 * Drives the cloth group panel of the item bag: it switches the active group, renames groups, and
 * saves the fitted clothes either to the current normal group or to a catwalk show group. Choosing
 * a different group only sends a request and starts a wait. The parameterless SelectClothGroup
 * runs when the ClothGroup_SelectGroup message is broadcast, and it refreshes the fitting model,
 * the ID label and the FSM. The ClothGroup_ChangeGroupName message redraws the list. Both
 * listeners are added in OnEnable and removed in OnDisable, so a disabled panel ignores these
 * messages.
 */
using UnityEngine;
using PrideLor.Client.AvatarSystem;
using PrideLor.Client.Common;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.GUISystemData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.HUD;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Resource;
using PrideLor.Client.UILogic;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Common.Messengers;
using System.Collections.Generic;
using PrideLor.Client.Data.Avatar_Related;
using PrideLor.Client.Data.Tips;

public class ItemBag_ClothGroup : MonoBehaviour
{
    /// <summary>
    /// Gets the "OnClick" event when the select message is handled, or straight away when the group
    /// already in use is picked again.
    /// </summary>
    [SerializeField]
    private PlayMakerFSM m_FSM;

    [SerializeField]
    private ItemBagControl m_ItemBagControl; //换装面板控制脚本

    [SerializeField]
    private ItemBag_ClothGroupList m_ClothGroupList; //套装列表

    [SerializeField]
    private UILabel m_CurrentGroupID; //当前套装ID

    public void InitCurrentGroup()
    {
        // Only copies the shared current group ID into the label; nothing is sent and the fitted
        // clothes are not refreshed.
        m_CurrentGroupID.text = ClothGroupData.m_nCurrentGroupID.ToString();
    }

    /// <summary>
    /// 选中套装变化时UI的变化
    /// </summary>
    public void SelectClothGroup()
    {
        // The refresh coroutine is started on the shared MainCoroutine host rather than on this
        // component, so it does not depend on this panel staying active.
        MainCoroutine.mainCoroutine.StartCoroutine(m_ItemBagControl.Fitting.RefreshCloth());
        m_CurrentGroupID.text = ClothGroupData.m_nCurrentGroupID.ToString();
        m_FSM.SendEvent("OnClick");
    }

    public void RefreshClothGroupList()
    {
        m_ClothGroupList.RefreshClothGroupList();
    }

    /// <summary>
    /// 选择套装
    /// </summary>
    public void SelectClothGroup(byte groupid)
    {
        PlayerBase player = CommonLogicData.MainPlayer;

        // While the player is transformed (TransformID not 0), clothes can't change, so a tip is
        // shown and nothing is sent. A null player or RoleAttr skips this check.
        if (player != null && player.RoleAttr != null && player.RoleAttr.TransformID != 0)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Transform_CannotCloth"), null);
            return;
        }

        // Picking the current group sends nothing and only fires the FSM event. Any other ID sends
        // a select request and starts waiting on that message type.
        if (groupid != ClothGroupData.m_nCurrentGroupID)
        {
            GameMsg_C2S_SelectClothGroup msg = new GameMsg_C2S_SelectClothGroup() { m_nSelectGroup = groupid };
            NetworkMgr.SendMsg(msg);

            MsgWaitMgr.StartWaiting(msg.msgType);
        }
        else
        {
            m_FSM.SendEvent("OnClick");
        }
    }

    public void UpdateClothGroupName(byte groupid , string groupname)
    {
        // No local checks are made here; ItemBag_ClothGroupItem.OnFinishInput already drops empty
        // or unchanged names.
        GameMsg_C2S_UpdateClothGroupName msg = new GameMsg_C2S_UpdateClothGroupName() { m_nUpdateGroup = groupid, m_strNewName = groupname };
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// 保存套装
    /// </summary>
    void OnClickSaveClothGroupBtn()
    {
        PlayerBase player = CommonLogicData.MainPlayer;

        // A missing player aborts the save with an error log. A transformed player gets the same
        // tip as on selection.
        if (player == null)
        {
            Debug.LogError("ItemBag_ClothGroup OnClickSaveClothGroupBtn, PlayerBase can not be null.");
            return;
        }
        if (player.RoleAttr != null && player.RoleAttr.TransformID != 0)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Transform_CannotCloth"), null);
            return;
        }

        // res is true when the bag was opened from the catwalk cloth setting UI; the save then
        // builds a scored show group instead of overwriting the current normal group.
        bool res = (m_ItemBagControl.FromWhere == UIFlag.ui_catwalkclothsetting);

        Dictionary<ItemCloth_Type, CEquipItem> clothsDic = m_ItemBagControl.Fitting.FittingCloths;
        List<ClothGroupItemInfo> clothgroup = new List<ClothGroupItemInfo>();
        float totalscore = 0f;

        // May be null, and it is only consulted when the selected index is not 255.
        CatWalkClothGridInfo tinfo = CatWalkEquipData.GetClothInfo(m_ItemBagControl.CatWalkClothSettingIndexID);

        // Empty slots are skipped, so each filled cloth type gives one entry of slot type and item
        // type ID.
        foreach (KeyValuePair<ItemCloth_Type, CEquipItem> val in clothsDic)
        {
            if (val.Value != null)
            {
                ClothGroupItemInfo info = new ClothGroupItemInfo();
                info.m_nType = (byte)val.Key;
                info.m_nItemID = val.Value.ItemInfo.m_nType;

                if (res)
                {
                    // Index 255 marks a new show group, and every piece is kept. For an existing
                    // index, pieces for which tinfo.HasCloth returns true are left out; a null
                    // tinfo keeps them all.
                    if (m_ItemBagControl.CatWalkClothSettingIndexID == 255)
                    {
                        clothgroup.Add(info);
                    }
                    else
                    {
                        if (tinfo == null)
                        {
                            clothgroup.Add(info);
                        }
                        else
                        {
                            if (!tinfo.HasCloth((ItemCloth_Type)info.m_nType, info.m_nItemID))
                            {
                                clothgroup.Add(info);
                            }
                        }
                    }

                    // Every filled piece is scored, even when it was left out of the list.
                    // Old-effect cloths use base ID 0; others use their effect's related item ID,
                    // which stays 0 if no effect info is found. E.g. 12.6 + 30.5 = 43.1, sent as
                    // 43 after the int cast.
                    bool oldieffect = val.Value.ItemInfo.m_bIsOldEffectCloth;
                    if (oldieffect)
                    {
                        totalscore += CatWalkData.GetClothAttrTotalScore(val.Value.ItemInfo.m_nType, 0);
                    }
                    else
                    {
                        uint clothebaseid = 0;
                        CEquipItem newcloth = val.Value;
                        if (newcloth != null)
                        {
                            ClothEffectInfo cloeinfo = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectInfoByEffectId(newcloth.m_EffectId);
                            if (cloeinfo != null)
                            {
                                clothebaseid = cloeinfo.m_RelatedItemId;
                            }
                        }

                        totalscore += CatWalkData.GetClothAttrTotalScore(val.Value.ItemInfo.m_nType, clothebaseid);
                    }
                }
                else
                {
                    clothgroup.Add(info);
                }
            }
        }

        if (res)
        {
            TShowClothGroup tshowinfo = new TShowClothGroup();
            tshowinfo.m_listClothes = clothgroup;
            tshowinfo.m_nScore = (int)totalscore;

            // The same 255 marker chooses insert or update: a new group takes a free ID from
            // CatWalkEquipData, while an existing one reuses the selected index as its ID.
            if (m_ItemBagControl.CatWalkClothSettingIndexID == 255)
            {
                tshowinfo.m_nGroupID = CatWalkEquipData.GetFreeGroupID();
                NetworkMgr.SendMsg(new GameMsg_C2S_TShow_InsertClothGroup() { m_clothGroup = tshowinfo });
            }
            else
            {
                tshowinfo.m_nGroupID = m_ItemBagControl.CatWalkClothSettingIndexID;
                NetworkMgr.SendMsg(new GameMsg_C2S_TShow_UpdateClothGroup() { m_clothGroup = tshowinfo });
            }
        }
        else
        {
            // A normal save overwrites the current group and then broadcasts the UseClothGroup
            // quest flag; the catwalk branch never broadcasts it.
            NetworkMgr.SendMsg(new GameMsg_C2S_UpdateClothGroup() { m_nUpdateGroup = ClothGroupData.m_nCurrentGroupID, m_listClothItem = clothgroup });
            Messenger<uint>.Broadcast(GameMsgsInform.QuestFunction, (uint)QuestFuncFlag.UseClothGroup);
        }
    }

    void OnClickClothGroupBtn()
    {
        // The list is rebuilt from ClothGroupData each time the group button is pressed.
        m_ClothGroupList.InitClothGroupList();
    }

    void OnEnable()
    {
        Messenger.AddListener(GameMsgsInform.ClothGroup_SelectGroup, SelectClothGroup);
        Messenger.AddListener(GameMsgsInform.ClothGroup_ChangeGroupName, RefreshClothGroupList);
    }

    void OnDisable()
    {
        Messenger.RemoveListener(GameMsgsInform.ClothGroup_SelectGroup, SelectClothGroup);
        Messenger.RemoveListener(GameMsgsInform.ClothGroup_ChangeGroupName, RefreshClothGroupList);
    }
}
