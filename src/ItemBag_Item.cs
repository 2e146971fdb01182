/*
 * Shows one bag item as a cell in a draggable list: its name, its remaining validity or count, a
 * cooldown fill, and buttons whose visibility depends on mall data, arrange mode, cloth-effect
 * choice and guide steps. InitBagItem must run first, because it stores the item, grid index and
 * owning ItemBagControl that the refresh methods and click handlers read. RefreshItemDetialInfo
 * repeats the same refresh for the current item. Update redraws the validity label every 30
 * seconds and polls the cooldown every frame while one is running. Press, drag and click handlers
 * forward to ItemBagControl, which holds the arrange mode, the fitting state and the bag guide.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Itembag;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Mall;
using System.Collections.Generic;
using UnityEngine;

public class ItemBag_Item : DragpanelItem    
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item;
    [SerializeField]
    private UILabel m_ItemName;
    [SerializeField]
    private UILabel m_ValidTime;
    [SerializeField]
    private PlayMakerFSM m_ItemFSM;
    [SerializeField]
    private GameObject m_buttonDetail;
    [SerializeField]
    private GameObject m_buttonRenewal;
    [SerializeField]
    private GameObject m_GoCoolDown;
    [SerializeField]
    private UISprite m_SpriteCoolDown;
    [SerializeField]
    private Transform m_NewGuideDock;
    [SerializeField]
    private Transform m_NewGuideDockTL;
    [SerializeField]
    private Transform m_NewGuideDockBR;
    [SerializeField]
    private GameObject m_BtnReplace;
    [SerializeField]
    private GameObject m_BtnLevelUp;
    [SerializeField]
    private GameObject m_BtnToStore;
    [SerializeField]
    private GameObject m_BtnCancel;
    [SerializeField]
    private GameObject m_BtnHasEquip;
    [SerializeField]
    private GameObject m_BtnHasCollocation;
    [SerializeField]
    private GameObject m_BtnDefaultCloth;
    [SerializeField]
    private GameObject m_Mask;
    [SerializeField]
    private GameObject m_SignNew;
    [SerializeField]
    private Animation m_SwingAni;
    [SerializeField]
    private ArrangeTween m_ArrangeTween;
    [SerializeField]
    private Transform m_GuideNodeBtnToStore;
    [SerializeField]
    private Transform m_GuideNodeBtn;
    [SerializeField]
    private ClothAttribute_ViewCtrl m_AttrViewCtrl;
    [SerializeField]
    private GameObject m_GoAttrInfo;
    [SerializeField]
    private GameObject m_GoItemInfo;
    [SerializeField]
    private ItemTips_ViewCtrl m_TipsViewCtrl;
    [SerializeField]
    private UIClothEffectSign m_EffectSign;    
    /// <summary>
    /// Seconds since the last timed label refresh. Init and refresh reset it to 0, and Update
    /// removes whole 30-second periods from it.
    /// </summary>
    private float m_fElapseTime;
    /// <summary>
    /// Item on display. It stays null until InitBagItem succeeds, and most refresh and click paths
    /// check for null before using it.
    /// </summary>
    private CItemBase m_ItemBase;
    private ItemBagControl mItemBagControl;
    /// <summary>
    /// When true, Update polls CoolDownData every frame using m_nItemCoolDownType. RefreshCoolDown
    /// sets it and CloseCoolDown clears it.
    /// </summary>
    private bool m_bNeedCooldown;
    private int m_CooldownTime;
    private ushort m_nItemCoolDownType;
    /// <summary>
    /// Picks the cancel button over the to-store button. It is recomputed only in arrange mode for
    /// items that are neither equipped nor collocated, so otherwise it keeps its previous value.
    /// </summary>
    private bool mCanRevoke;
    /// <summary>
    /// Arrange state seen at the last init or refresh. RefreshItemDetialInfo compares against it so
    /// the arrange tween plays only on entering arrange mode.
    /// </summary>
    private bool mInArrange;
    /// <summary>
    /// Cell position in the grid, read by GetBagGuideArrowDir.
    /// </summary>
    private int mGridIndex;
    /// <summary>
    /// Set by RefreshItemState when the replace or level-up button applies to this item.
    /// </summary>
    private bool m_bNeedShowAttrInfo;
    /// <summary>
    /// True while the attribute panel is shown in place of the item info panel. OnClickItem toggles
    /// it.
    /// </summary>
    private bool m_bIsShowAttrInfo;
    private bool m_bShowRightTips;

    public CItemBase BagUnitItem
    {
        get
        {
            return m_ItemBase;
        }
    }

    public bool InCoolDown
    {
        get
        {
            return m_bNeedCooldown;
        }
    }

    private void Start()
    {
        GlobalFunc.SetFont(gameObject);
    }

    /// <summary>
    /// Accumulates frame time so item data is refreshed in 30-second steps, then advances any
    /// running cooldown.
    /// </summary>
    private void Update()
    {
        m_fElapseTime += Time.deltaTime;
        // Counts whole 30-second periods. For example, 65.5 s gives 2, so 60 is subtracted, 5.5
        // remains, and the labels are refreshed once rather than twice.
        int times = (int)(m_fElapseTime / 30.0f);
        if (times > 0 && m_ItemBase != null)
        {
            int elapseTime = 30 * times;
            m_fElapseTime -= elapseTime;
            RefreshItemData(m_ItemBase);
        }

        // Once SetCoolDownSprite sees a time of 0 or less it calls CloseCoolDown, which clears
        // this flag and ends the polling.
        if (m_bNeedCooldown == true)
        {
            m_CooldownTime = CoolDownData.GetCoolDownTime(m_nItemCoolDownType);
            SetCoolDownSprite(m_CooldownTime);
        }
    }

    private void OnClickDetail()
    {
        m_TipsViewCtrl.ShowTips();
    }

    private void OnClickHideTips()
    {
        m_TipsViewCtrl.HideTips();
    }

    /// <summary>
    /// Builds a yes/no box from the item's intro text and the All_Renewal tip. Only the yes
    /// callback, AddMeToCart, does anything.
    /// </summary>
    private void OnClickRenewal()
    {
        if (m_ItemBase != null)
        {
            TipsBoxMgr.ShowYesNoTipsBox(m_ItemBase.ItemInfo.m_strIntro, SystemTips.GetTipsContent("All_Renewal"), AddMeToCart, null);
        }
    }

    /// <summary>
    /// Sends a one-element list holding this item's type id to the mall cart of the ItemBag kind.
    /// </summary>
    private void AddMeToCart()
    {
        CartControl.CartType type = CartControl.CartType.ItemBag;
        List<uint> idList = new List<uint>();
        idList.Add(BagUnitItem.ItemInfo.m_nType);
        CartControl.CallMallCart(type, idList);
    }

    /// <summary>
    /// A null item is logged and ignored, leaving the cell's earlier state untouched. The arrange
    /// tween is stopped and the current arrange mode is recorded before any refresh, so that a
    /// later RefreshItemDetialInfo can detect a change.
    /// </summary>
    public void InitBagItem(CItemBase itemBase, ItemBagControl control, int index, bool showRightTips)
    {
        if (itemBase == null)
        {
            Debug.Log("Init Bag Item Error: itemBase is null");
            return;
        }

        mGridIndex = index;
        m_ArrangeTween.Stop();
        mInArrange = InArrange();

        m_ItemBase = itemBase;
        // Must be stored before RefreshItemState, which reads mItemBagControl's Fitting,
        // ClothEffectChoosedItem, BagGuide and CheckNew.
        mItemBagControl = control;
        m_Item.InitGlobItem(itemBase.ItemInfo.m_nType);
        RefreshItemData(itemBase);
        RefreshItemState(itemBase);
        RefreshClothEffect(itemBase);
        RefreshClothAttribute();
        // Must come before RefrshItemTips, which chooses the tip side from this flag.
        m_bShowRightTips = showRightTips;
        RefrshItemTips();
        m_bIsShowAttrInfo = m_bNeedShowAttrInfo;
        // The attribute panel always starts closed, so a freshly initialised cell shows its item
        // info.
        m_bIsShowAttrInfo = false;
        m_GoAttrInfo.SetActive(m_bIsShowAttrInfo);
        m_GoItemInfo.SetActive(!m_bIsShowAttrInfo);

        // Restarts the 30-second timer so that Update does not redraw labels that were just set.
        m_fElapseTime = 0.0f;
        RefreshCoolDown();
    }

    /// <summary>
    /// Re-runs the same refreshes as InitBagItem for the current item, but keeps the icon and the
    /// tip side. The arrange tween plays only when arrange mode has turned on since the last check;
    /// turning it off plays nothing.
    /// </summary>
    public void RefreshItemDetialInfo()
    {
        if (m_ItemBase != null)
        {
            RefreshItemData(m_ItemBase);
            RefreshItemState(m_ItemBase);
            RefreshClothEffect(m_ItemBase);
            RefreshClothAttribute();
            RefrshItemTips();
            m_fElapseTime = 0.0f;
            RefreshCoolDown();

            bool inArrange = InArrange();
            if (mInArrange != inArrange)
            {
                if (inArrange == true)
                {
                    m_ArrangeTween.Play();
                }
            }
            mInArrange = inArrange;
        }
    }

    // 初始化初期数据
    private void RefreshItemData(CItemBase itemBase)
    {
        if (itemBase == null)
        {
            Debug.Log("Refresh Item Data Error: itemBase is null");
            return;
        }

        m_ItemName.text = itemBase.ItemInfo.m_strName;
        if (itemBase.IsExpandable())
        {
            m_ValidTime.text = itemBase.Count.ToString() + SystemTips.GetTipsContent("ItemBag_Unit");
        }
        else if (itemBase.IsEquip())
        {
            if (itemBase.m_nMatune == -1)
            {
                m_ValidTime.text = SystemTips.GetTipsContent("ItemBag_Forever");
            }
            else if (itemBase.m_nMatune > 0)
            {
                GameTime time = new GameTime(itemBase.m_nMatune);

                // With at least one day left the label shows days and hours. Otherwise it shows
                // hours and minutes.
                if (time.Day > 0)
                {
                    m_ValidTime.text = time.Day.ToString() + SystemTips.GetTipsContent("ItemBag_Day") + time.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
                else
                {
                    // Minutes are clamped to at least 1, so a value that splits into 0 hours and 0
                    // minutes reads as 0 hours 1 minute instead of 0 and 0.
                    if (time.Minute < 1)
                    {
                        time.Minute = 1;
                    }
                    m_ValidTime.text = time.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour") + time.Minute.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
                }
            }
            else
            {
                m_ValidTime.text = "--";
            }
        }
    }

    /// <summary>
    /// Stopping the animation alone would leave the cell at its last swing pose, so its position
    /// and rotation are reset to zero.
    /// </summary>
    private void StopSwing()
    {
        m_SwingAni.Stop();
        m_SwingAni.transform.localPosition = Vector3.zero;
        m_SwingAni.transform.localEulerAngles = Vector3.zero;
    }

    // 更新状态相关
    private void RefreshItemState(CItemBase itemBase)
    {
        m_bNeedShowAttrInfo = false;
        bool showReplace = false;        
        bool showLevelUp = false;
        bool inArrage = InArrange();
        bool showDefaultCloth = false;
        bool showHasEquip = false;
        bool showHasCollocation = false;

        // Drag is re-enabled first. ShowBagGuide and ShowNewGuideArrow, which run later, disable
        // it again when a guide points at this cell, so this order matters.
        SetDragState(true);
        StopSwing();
        bool showRenewalBtn = false;
        MallGood mallGood = MallGoodsData.GetMallGoods(itemBase.ItemInfo.m_nType);
        if(mallGood != null)
        {
            showRenewalBtn = true;
            // A negative m_nMatune, including the -1 shown as "forever", means the equipment does
            // not expire, so no renewal button appears even if the mall sells it.
            if(itemBase.ItemInfo.IsEquip() && itemBase.m_nMatune < 0)
            {
                showRenewalBtn = false;
            }
        }

        if (showRenewalBtn == true)
        {
            m_buttonDetail.SetActive(false);
            m_buttonRenewal.SetActive(true);
        }
        else
        {
            m_buttonDetail.SetActive(true);
            m_buttonRenewal.SetActive(false);
        }

        if (inArrage == true)
        {
            m_SwingAni.Play();
        }

        if (itemBase != null && itemBase.IsCloth())
        {
            // Any item that passes IsCloth is treated as a CEquipItem. A default cloth suppresses
            // the has-equip and has-collocation flags.
            CEquipItem equipItem = (CEquipItem)itemBase;
            showDefaultCloth = ItemBagData.IsDefaultCloth(equipItem) == true;
            showHasEquip = ItemBagData.HasEquip(equipItem) == true && showDefaultCloth == false;
            showHasCollocation = ItemBagData.HasCollocation(itemBase) == true && showDefaultCloth == false;
            // The "gouxuan" event marks a cloth currently worn in the fitting view outside arrange
            // mode. If it is also the guide quest's item, the try-on step counts as done and the
            // bag guide arrow is broadcast.
            if (mItemBagControl.Fitting.IsOnCloth(equipItem) == true && inArrage == false)
            {
                m_ItemFSM.SendEvent("gouxuan");
                // while the clothes item is on player, check new guide step.
                if (NewGuideData.m_GuideQuestParam == itemBase.ItemInfo.m_nType)
                {
                    NewGuideData.m_IsTryOnCloth = true;
                    Messenger.Broadcast("NewGuide_ShowGuideArrow_BagTryOnCloth");
                }
            }
            else
            {
                m_ItemFSM.SendEvent("buxuan");
                if (NewGuideData.m_GuideQuestParam == itemBase.ItemInfo.m_nType)
                {
                    NewGuideData.m_IsTryOnCloth = false;
                    ShowNewGuideArrow();
                }
            }

            // Replace and level-up are only offered for the cloth currently chosen for cloth
            // effects, and never in arrange mode. Either one also marks the attribute info as
            // needed.
            if (inArrage == false && mItemBagControl.ClothEffectChoosedItem == itemBase.ItemInfo.m_nType)
            {
                IClothEffectSeed replaceSeed = new ClothEffectReplaceSeed(CommonLogicData.MainPlayer.RoleItem);
                showReplace = replaceSeed.CheckItem(itemBase);

                IClothEffectSeed levelupseed = new ClothEffectLevelUpSeed(CommonLogicData.MainPlayer.RoleItem);
                showLevelUp = levelupseed.CheckItem(itemBase);
                if (showLevelUp == true || showReplace == true)
                {
                    m_bNeedShowAttrInfo = true;                    
                }
            }
        }
        else
        {
            m_ItemFSM.SendEvent("buxuan");

            if (NewGuideData.m_GuideQuestParam == itemBase.ItemInfo.m_nType)
            {
                ShowNewGuideArrow();
            }
        }

        // Layout for the two effect buttons: replace sits at y = -23 and level-up at y = +23 only
        // when both show. For example, if only level-up shows, it is placed at y = 0.
        Vector3 pos = Vector3.zero;
        if (m_BtnReplace != null)
        {
            pos = m_BtnReplace.transform.localPosition;
            pos.y = -23.0f;
            m_BtnReplace.SetActive(showReplace);
            // When both buttons show, replace sits at -23 and level-up at +23. Otherwise the one
            // that shows is placed at y = 0.
            if (showReplace == false || showLevelUp == false)
            {
                pos.y = 0.0f;
            }
            m_BtnReplace.transform.localPosition = pos;
        }

        if (m_BtnLevelUp != null)
        {
            pos = m_BtnLevelUp.transform.localPosition;
            pos.y = 23.0f;
            m_BtnLevelUp.SetActive(showLevelUp);
            if (showReplace == false || showLevelUp == false)
            {
                pos.y = 0.0f;
            }
            m_BtnLevelUp.transform.localPosition = pos;
        }

        // Outside arrange mode the has-equip and has-collocation badges are forced off, whatever
        // the cloth checks found.
        if (inArrage == true)
        {
            if (showHasEquip == false && showHasCollocation == false)
            {
                mCanRevoke = CanRevoke(itemBase);
            }
            m_buttonDetail.SetActive(false);
            m_buttonRenewal.SetActive(false);
        }
        else
        {
            showHasEquip = false;
            showHasCollocation = false;
        }

        // The to-store and cancel buttons are only offered while arranging an item that is not a
        // default cloth and is neither equipped nor collocated.
        bool canArrage = inArrage == true && showDefaultCloth == false && showHasEquip == false && showHasCollocation == false;
        SetArrangeBtn(mCanRevoke, canArrage);
        m_BtnHasEquip.SetActive(showHasEquip);
        m_BtnHasCollocation.SetActive(showHasCollocation);
        if (showHasEquip == true || showHasCollocation == true)
        {
            showDefaultCloth = false;
        }
        // The default-cloth badge only appears in arrange mode, and the mask covers every cell
        // while arranging.
        m_BtnDefaultCloth.SetActive(showDefaultCloth == true && inArrage == true);
        m_Mask.SetActive(inArrage);
        ShowBagGuide();

        if (m_SignNew != null)
        {
            bool showNew = mItemBagControl.CheckNew(itemBase);
            m_SignNew.SetActive(showNew);
        }
    }

    /// <summary>
    /// Acts only when the bag guide is at the long-press, move-to-storage or cancel step and its
    /// guide item type matches this item. The first two steps frame a highlight between the screen
    /// positions of the TL and BR docks. The cancel step shows only an arrow. Each step turns
    /// dragging off.
    /// </summary>
    private void ShowBagGuide()
    {
        if (m_ItemBase != null)
        {
            ItemBagGuide.ItemBagGuideStep step = mItemBagControl.BagGuide.mCurStep;
            if (step == ItemBagGuide.ItemBagGuideStep.BagStartLongPress || step == ItemBagGuide.ItemBagGuideStep.MoveItemToStorage || 
                step == ItemBagGuide.ItemBagGuideStep.CancelMove)
            {
                if (mItemBagControl.BagGuide.GuideItem == m_ItemBase.ItemInfo.m_nType)
                {
                    if (step == ItemBagGuide.ItemBagGuideStep.BagStartLongPress)
                    {
                        SetDragState(false);
                        Vector3 tlPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockTL.position);
                        Vector3 brPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockBR.position);
                        mItemBagControl.BagGuide.ShowGuideWithLongPrees(m_GuideNodeBtn, tlPos, brPos, GetBagGuideArrowDir(), GameLayer.UI);
                    }
                    else if (step == ItemBagGuide.ItemBagGuideStep.MoveItemToStorage)
                    {
                        SetDragState(false);
                        Vector3 tlPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockTL.position);
                        Vector3 brPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockBR.position);
                        mItemBagControl.BagGuide.ShowGuideWithFinger(m_GuideNodeBtnToStore, tlPos, brPos, GetBagGuideArrowDir(), GameLayer.UI);
                    }
                    else if (step == ItemBagGuide.ItemBagGuideStep.CancelMove)
                    {
                        SetDragState(false);
                        mItemBagControl.BagGuide.ShowGuideWithArrow(m_GuideNodeBtnToStore, GetBagGuideArrowDir(), GameLayer.UI);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toggles every UIOverlappedContents under this cell. Without the includeInactive flag,
    /// Unity's GetComponentsInChildren finds only components on active objects.
    /// </summary>
    private void SetDragState(bool state)
    {
        UIOverlappedContents[] contentList = gameObject.GetComponentsInChildren<UIOverlappedContents>();
        for (int index = 0; index < contentList.Length; ++index)
        {
            contentList[index].enabled = state;
        }
    }

    //处理冷却时间
    private void RefreshCoolDown()
    {
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            m_nItemCoolDownType = m_ItemBase.m_ItemInfo.m_nCoolDownTag;
            if (m_ItemBase.IsExpandable() == true)
            {
                m_CooldownTime = CoolDownData.GetCoolDownTime(m_ItemBase.m_ItemInfo.m_nCoolDownTag);
                if (m_CooldownTime > 0.0f)
                {
                    SetCoolDownSprite(m_CooldownTime);
                    m_GoCoolDown.SetActive(true);
                    m_bNeedCooldown = true;
                }
                else
                {
                    CloseCoolDown();
                }
            }
            else
            {
                CloseCoolDown();
            }
        }
        else
        {
            CloseCoolDown();
        }
    }

    private void CloseCoolDown()
    {
        m_GoCoolDown.SetActive(false);
        m_bNeedCooldown = false;
    }

    /// <summary>
    /// The fill is remaining time over the item's total cooldown, truncated to whole percent. For
    /// example, 7 of 30 gives 0.2333, then 23, then 0.23. A time of 0 or less closes the overlay.
    /// </summary>
    private void SetCoolDownSprite(float time)
    {
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            if (time > 0.0f)
            {
                float percent = time / m_ItemBase.ItemInfo.m_nCooldownTime;
                percent = (int)(percent * 100.0f);
                percent *= 0.01f;
                m_SpriteCoolDown.fillAmount = percent;
            }
            else
            {
                CloseCoolDown();
            }
        }
    }

    public void ShowCoolDownTips()
    {
        // The tip's first format argument is an empty string and its second is the remaining time
        // text.
        string strcontent = SystemTips.GetTipsContent("ItemBag_InCoolDown", new string[] { string.Empty, GetCdTime(m_CooldownTime) });

        TipsBoxMgr.ShowOKTipsBox(strcontent, null);
    }

    /// <summary>
    /// Returns an empty string for 0 or negative times. Otherwise it returns two-digit fields: a
    /// GameTime of 1 h 5 m 3 s gives "01:05:03", and 0 h 4 m 9 s drops the hours to give "04:09".
    /// </summary>
    private string GetCdTime(float times)
    {
        string strTime = string.Empty;
        if (times > 0.0f)
        {
            GameTime time = new GameTime(times);
            if (time.Hour > 0)
            {
                strTime = time.Hour.ToString("D2") + ":" + time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
            }
            else
            {
                strTime = time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
            }
        }

        return strTime;
    }

    // 新手引导相关
    private void ShowNewGuideArrow()
    {
        if (NewGuideData.m_GuideQuestState < 4)
        {
            if (NeedShowGuide() == true)
            {
                if (NewGuideData.m_GuideBlocking == true)
                {
                    if (mItemBagControl != null)
                    {
                        SetDragState(false);
                        Vector3 tlPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockTL.position);
                        Vector3 brPos = mItemBagControl.MainCamera.WorldToScreenPoint(m_NewGuideDockBR.position);
                        DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDock, GuideArrowDir.R2L, tlPos, brPos);
                    }
                }
                else
                {
                    DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDock, GuideArrowDir.R2L);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same gates as ShowNewGuideArrow before detaching the shared guide arrow.
    /// </summary>
    private void HideNewGuideArrow()
    {
        if (NewGuideData.m_GuideQuestState < 4)
        {
            if (NeedShowGuide() == true)
            {
                DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
            }
        }
    }

    /// <summary>
    /// True only during the dress guide step while the guide cloth has not yet been tried on.
    /// </summary>
    private bool NeedShowGuide()
    {
        bool show = false;
        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideDress)
        {
            if (NewGuideData.m_IsTryOnCloth == false)
            {
                show = true;
            }
        }
        return show;
    }

    private void RefreshClothEffect(CItemBase itemBase)
    {
        if (m_EffectSign != null)
        {
            m_EffectSign.Show(itemBase);
        }
    }

    private void OnClickReplace()
    {
        ToClothEffect(ClothEffectUIParam.Zone.Replace);
    }

    private void OnClickLevelUp()
    {
        ToClothEffect(ClothEffectUIParam.Zone.LevelUp);
    }

    /// <summary>
    /// Opens the cloth effect UI synchronously with the zone, the item type and the bag's origin
    /// flag, passing the bag's UIID. When the bag was opened from the world UI and a scene is
    /// current, that scene's WorldScene, if present, enters its building.
    /// </summary>
    private void ToClothEffect(ClothEffectUIParam.Zone zone)
    {
        if (m_ItemBase != null && mItemBagControl != null)
        {
            ClothEffectUIParam param = new ClothEffectUIParam();
            param.m_Zone = zone;
            param.m_itemType = m_ItemBase.ItemInfo.m_nType;
            param.m_FromUIFlag = mItemBagControl.InitFromFlag;
            UIMgr.ShowUISync(UIFlag.ui_clotheffect, param, mItemBagControl.UIID);

            // entering building
            if (mItemBagControl.InitFromFlag == UIFlag.ui_world && CSceneBehaviour.Current != null)
            {
                WorldScene scene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
                if (scene != null)
                {
                    scene.EnterBuilding();
                }
            }
        }
    }

    /// <summary>
    /// After the control cancels the arrange, the buttons are reset as not revocable: while still
    /// arranging, to-store shows and cancel hides.
    /// </summary>
    private void OnClickCancel()
    {
        if (mItemBagControl != null && m_ItemBase != null)
        {
            mItemBagControl.OnCancelArrange(m_ItemBase);
            SetArrangeBtn(false, InArrange());
        }
    }

    private void OnClickToStore()
    {
        if (mItemBagControl != null && m_ItemBase != null)
        {
            // The icon sprite's transform is passed along with the item.
            mItemBagControl.MoveItemToStorage(m_ItemBase, m_Item.m_IconSprite.transform);
        }
    }

    /// <summary>
    /// Clicks are ignored in arrange mode and during the long-press guide step. Otherwise the
    /// control is told first, and the attribute/info panels swap only when the item has attribute
    /// info.
    /// </summary>
    private void OnClickItem()
    {
        if (mItemBagControl != null)
        {
            if (InArrange() == false)
            {
                if (mItemBagControl.BagGuide.mCurStep != ItemBagGuide.ItemBagGuideStep.BagStartLongPress)
                {
                    mItemBagControl.OnClickItem(this);
                    if (m_AttrViewCtrl.HasAttrInfo == true)
                    {
                        m_bIsShowAttrInfo = !m_bIsShowAttrInfo;
                        m_GoAttrInfo.SetActive(m_bIsShowAttrInfo);
                        m_GoItemInfo.SetActive(!m_bIsShowAttrInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Presses are swallowed during the mall guide step.
    /// </summary>
    private void OnPress(bool pressed)
    {
        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideMall)
        {
            return;
        }

        if (mItemBagControl != null)
        {
            mItemBagControl.OnPressItem(pressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (mItemBagControl != null)
        {
            mItemBagControl.OnDrag();
        }
    }

    /// <summary>
    /// Returns false when no control is set, so a cell that has not been initialised counts as not
    /// arranging.
    /// </summary>
    private bool InArrange()
    {
        if (mItemBagControl != null)
        {
            return mItemBagControl.InArrange;
        }
        return false;
    }

    private bool CanRevoke(CItemBase itemBase)
    {
        bool canRevoke = false;
        if (itemBase != null && mItemBagControl != null)
        {
            canRevoke = mItemBagControl.CanRevoke(itemBase);
        }
        return canRevoke;
    }

    /// <summary>
    /// When arranging is allowed, exactly one of to-store and cancel shows. For example, canRevoke
    /// true shows cancel and hides to-store. Otherwise both are hidden.
    /// </summary>
    private void SetArrangeBtn(bool canRevoke, bool canArrange)
    {
        if (canArrange == true)
        {
            m_BtnToStore.SetActive(!canRevoke);
            m_BtnCancel.SetActive(canRevoke);
        }
        else
        {
            m_BtnToStore.SetActive(false);
            m_BtnCancel.SetActive(false);
        }
    }

    /// <summary>
    /// Grid indexes 1, 2, 4 and 5 point the arrow right-to-left, index 3 bottom-to-top, and every
    /// other index, 0 included, top-to-bottom.
    /// </summary>
    private GuideArrowDir GetBagGuideArrowDir()
    {
        GuideArrowDir dir = GuideArrowDir.T2B;
        if (mGridIndex == 1 || mGridIndex == 2 || mGridIndex == 4 || mGridIndex == 5)
        {
            dir = GuideArrowDir.R2L;
        }
        else if (mGridIndex == 3)
        {
            dir = GuideArrowDir.B2T;
        }
        return dir;
    }

    /// <summary>
    /// Effect-seal items are checked before clothes, badges and wedding rings. Old-effect clothes
    /// pass a related type of 0. Other clothes look up the related item id through the equip item's
    /// effect id, keeping 0 when the item is not a CEquipItem or no effect info exists. Any
    /// remaining item gets the empty attribute view.
    /// </summary>
    private void RefreshClothAttribute()
    {
        if (m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            if (m_ItemBase.ItemInfo.IsEffectSealExpandable() == true)
            {
                m_AttrViewCtrl.SetStoneAttrView(m_ItemBase.ItemInfo.m_nType);
            }
            // 换装服装展示, 还包括额外装扮：胸饰，勋章，结婚戒指
            else if (m_ItemBase.ItemInfo.IsCloth() || m_ItemBase.ItemInfo.IsBadge() || m_ItemBase.ItemInfo.IsWeddingRing())
            {
                bool oldEffectCloth = m_ItemBase.ItemInfo.m_bIsOldEffectCloth;
                if (oldEffectCloth == true)
                {
                    if (m_AttrViewCtrl != null)
                    {
                        m_AttrViewCtrl.SetClothAttrView(m_ItemBase.ItemInfo.m_nType, (uint)0, oldEffectCloth);
                    }
                    else
                    {
                        Debug.LogError("ItemBag_Item RefreshClothAttribute,m_AttrViewCtrl can not be null.");
                    }
                }
                else
                {
                    uint relatedItemType = 0;
                    CEquipItem equipItem = m_ItemBase as CEquipItem;
                    if (equipItem != null)
                    {
                        var ClothEffectInfo = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectInfoByEffectId(equipItem.m_EffectId);
                        if (ClothEffectInfo != null)
                        {
                            relatedItemType = ClothEffectInfo.m_RelatedItemId;
                        }
                    }
                    m_AttrViewCtrl.SetClothAttrView(m_ItemBase.ItemInfo.m_nType, relatedItemType, oldEffectCloth);
                }
            }
            else
            {
                m_AttrViewCtrl.SetNoneAttrView();
            }
        }
    }

    private void HideAttrInfo()
    {
        m_bIsShowAttrInfo = false;
    }

    /// <summary>
    /// The tip text is null when there is no item or item info. The side is chosen from
    /// m_bShowRightTips, which InitBagItem sets.
    /// </summary>
    private void RefrshItemTips()
    {
        string strTips = null;
        if( m_ItemBase != null && m_ItemBase.ItemInfo != null)
        {
            strTips = m_ItemBase.ItemInfo.m_strIntro;
        }
        if (m_TipsViewCtrl != null)
        {
            if (m_bShowRightTips == true)
            {
                m_TipsViewCtrl.SetRightTips(strTips);
            }
            else
            {
                m_TipsViewCtrl.SetLeftTips(strTips);
            }
        }
        else
        {
            Debug.LogError("ItemBag_Item RefrshItemTips,m_TipsViewCtrl can not be null.");
        }
    }
}
