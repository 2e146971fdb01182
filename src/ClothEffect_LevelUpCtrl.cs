/*
 * Runs the window for upgrading the effect on one of the main player's clothing items, which is
 * chosen by item type. Show records the selection and starts PrepareUI, which resets the panels
 * and then runs RefreshWnd. RefreshWnd finds the current and next effect levels, fills the cost
 * list and attribute tags, loads a preview model into the PartPlayer, and slides the preview
 * panels with iTween. A pick from the cloth list, a level-up result from the server and the
 * close-success message all rerun RefreshWnd through RefreshStuff. The level-up button asks for
 * confirmation and then sends the item's column and slot to the server, and Hide stops the
 * coroutines, destroys the preview player and removes the listeners that Show added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Handbook;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Scene;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Music;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.Name;
using PrideLor.Client.Logic.SpashScreen;

/// <summary>
/// Implements the pick-item listener interface so that OnClickPickItem can hand this object to the
/// pick control, and OnChooseItem is the entry point for a new selection.
/// </summary>
public class ClothEffect_LevelUpCtrl : NetMonoBehaviour, IClothEffectPickItemListener
{
    [SerializeField]
    private UIClothEffect_Ctrl m_ClothEffectCtrl = null;
    [SerializeField]
    private ClotEffectLevelUp_StuffList m_StuffList = null;
    [SerializeField]
    private ClothEffect_PickCtrl m_PickCtrl = null;
    [SerializeField]
    private ClothEffect_PreviewCtrl m_PreviewCtrl = null;
    [SerializeField]
    private UIiTweenParm m_MainUITween = null;
    [SerializeField]
    private UIiTweenParm m_PreviewTween = null;
    [SerializeField]
    private GameObject m_GoMoney = null;
    [SerializeField]
    private GameObject m_GoNoMoney = null;
    [SerializeField]
    private UISprite m_SpriteMoneyType = null;
    [SerializeField]
    private UILabel m_LabelMoney = null;
    [SerializeField]
    private UIImageButton m_BtnLevelUp = null;
    [SerializeField]
    private UILabel m_LabelLevelUp = null;
    [SerializeField]
    private GameObject m_GuideCloth = null;
    [SerializeField]
    private GameObject m_GuideLevelUp = null;
    [SerializeField]
    private UIImageButton m_BtnHelp = null;
    [SerializeField]
    private UILabel m_LabelPreInfo = null;
    [SerializeField]
    private List<ClothAttribute_TagItem> m_ListClothAttrTagItem = new List<ClothAttribute_TagItem>();
    [SerializeField]
    private Transform m_NewGuideDockCloth = null;
    [SerializeField]
    private Transform m_NewGuideDockLevelUp = null;
    [SerializeField]
    private Transform m_NewGuideDockClose = null;
    [SerializeField]
    private GameObject m_PickItemPrefab = null;

    /// <summary>
    /// These are the names of methods on this object that iTween calls by name when a tween ends,
    /// passed as "oncomplete" in OnTween. Renaming PreviewTweenEnd or TweenEnd without updating
    /// these strings breaks the chain of panel moves.
    /// </summary>
    private const string PretweenEndFunc = "PreviewTweenEnd";
    private const string TweenEndFunc = "TweenEnd";

    /// <summary>
    /// Holds the cost of the next upgrade as worked out by the last RefreshWnd. It is null before
    /// the first refresh and after Hide, and OnClickLevelUp checks for that.
    /// </summary>
    private ClothEffectLevelUpCostInfo m_LevelUpConst;
    /// <summary>
    /// Item type of the selected cloth, where 0 means nothing is selected. A value of 0 disables
    /// the level-up button and points the guide at the cloth picker.
    /// </summary>
    private uint m_CurSelectItemType;
    /// <summary>
    /// Effect info for the selected item's current effect. RefreshWnd sets it just before
    /// GetLevelCostItem reads it.
    /// </summary>
    private ClothEffectInfo m_CurEffectInfo;
    private PartPlayer m_PartPlayer;
    /// <summary>
    /// True while the preview panel is slid out; ShowTweenAni and the tween callbacks use it to
    /// choose the direction of each move.
    /// </summary>
    private bool m_IsShowPreview;
    /// <summary>
    /// Currency of the last nonzero cost shown. It is set only as a side effect of
    /// GetMoneySpriteName and is used to name the currency in the failure tip.
    /// </summary>
    private Money_Type m_MoneyType;
    private ClothEffectFilter m_CurFilter;
    /// <summary>
    /// Cloth slot of the model last loaded into the PartPlayer, which is passed to the preview
    /// control when the preview is shown.
    /// </summary>
    private ItemCloth_Type m_ShowClothType = ItemCloth_Type.ItemCloth_Type_Begin;
    /// <summary>
    /// True while RefreshWnd waits for the model load, and OnClickLevelUp ignores clicks during
    /// that time.
    /// </summary>
    private bool m_InLoadPlayer;

    public uint ChooseItem
    {
        get { return m_CurSelectItemType; }
    }

    public EClothEffectPickType PickType 
    {
        get { return EClothEffectPickType.LevelUp; }
    }

    public ClothEffectFilter Filter
    {
        get { return m_CurFilter; }
    }

    public GameObject PickItemPrefab
    {
        get { return m_PickItemPrefab; }
    }

    public void Show(uint itemId)
    {
        m_CurSelectItemType = itemId;
        gameObject.SetActive(true);
        AddEventListenser();
        ShowNewGuideArrow();
        // Unity's StopCoroutine by name only finds coroutines started by name, so both the stop
        // and the start use the string. This stops an earlier preparation before a new one begins.
        StopCoroutine("PrepareUI");
        StartCoroutine("PrepareUI");
    }

    public void Hide()
    {
        m_CurSelectItemType = 0;
        StopCoroutine("PrepareUI");
        StopCoroutine("RefreshWnd");
        // Clearing the cost makes OnClickLevelUp do nothing until the next refresh has run.
        m_LevelUpConst = null;
        gameObject.SetActive(false);
        if (m_PartPlayer != null)
        {
            // The preview player is destroyed here and created again by PrepareUI on the next
            // Show, so RefreshWnd must not run before PrepareUI has made it.
            m_PartPlayer.DestroyPlayer();
            m_PartPlayer = null;
        }
        // Removes the two listeners that AddEventListenser registered in Show, so messages sent
        // while the window is hidden no longer reach it.
        RemveEventListener();
        HideNewGuideArrow();
    }

    public void Init()
    {
        gameObject.SetActive(false);
    }

    public void OnChooseItem(uint itemType)
    {
        // The window reloads only when the type changes. Picking the same cloth again only updates
        // the guide arrow.
        if (m_CurSelectItemType != itemType)
        {
            m_CurSelectItemType = itemType;
            this.RefreshStuff(m_CurSelectItemType);
        }
        ShowNewGuideArrow();
    }

    private void AddEventListenser()
    {
        Messenger.AddListener("NewGuide_ShowGuideArrow_OnCloseClothEffectLevelUp", ShowNewGuideArrow);
        Messenger.AddListener("Close_ClothEffectSuc", RefershOnCloseClotheffectSuc);
    }

    private void RemveEventListener()
    {
        Messenger.RemoveListener("NewGuide_ShowGuideArrow_OnCloseClothEffectLevelUp", ShowNewGuideArrow);
        Messenger.RemoveListener("Close_ClothEffectSuc", RefershOnCloseClotheffectSuc);
    }

    void Start()
    {
        // These handlers are registered in Start rather than in Show, so they do not depend on
        // Show and Hide.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LevelUpEffectResult, new NetMsgProcessor(OnLevelUpResult));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LevelUpEffectFail, new NetMsgProcessor(OnLevelupEffectFail));
    }

    private void OnLevelUpResult(GameMsgBase msg)
    {
        GameMsg_S2C_LevelUpEffectResult result = msg as GameMsg_S2C_LevelUpEffectResult;
        if (null != result)
        {
            ClothEffectInfo nextLevelEffect = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetNextLevelEffect(result.m_EffectId);
            // When the upgraded effect has no further level, the selection is cleared and the
            // window returns to its empty, pick-a-cloth state.
            if (nextLevelEffect == null)
            {
                m_CurSelectItemType = 0;
            }
            // The argument is the current selection, which is 0 once cleared above; RefreshWnd
            // reads the equipped item for it, while SetBtnState and SetGuideState use the field.
            RefreshStuff(m_CurSelectItemType);
            // While the level-up guide step is active and unfinished, a successful upgrade
            // broadcasts the quest message with the value 32.
            if(InGuide())
            {
                PrideLor.Client.Common.Messengers.Messenger<UInt32>.Broadcast("QuestFunction", 32u);
            }
        }
    }

    private void OnLevelupEffectFail(GameMsgBase msg)
    {
        GameMsg_S2C_LevelUpEffectFail result = msg as GameMsg_S2C_LevelUpEffectFail;
        if(null != result)
        {
            string tips = SystemTips.GetTipsContent("ClothEffect_LevelUpFail");
            // Error code 55 passes a currency name as the second parameter of its tip, taken from
            // the last shown cost; if the currency matches none of the three, the name stays
            // empty. Other codes use their tip with no parameters.
            if (result.m_nError == 55)
            {
                string moneyType = string.Empty;
                if (m_MoneyType == Money_Type.GoldCoin)
                {
                    moneyType = SystemTips.GetTipsContent("Goods_Gold");
                }
                else if (m_MoneyType == Money_Type.MB)
                {
                    moneyType = SystemTips.GetTipsContent("Goods_Mcoin");
                }
                else if (m_MoneyType == Money_Type.MBbind)
                {
                    moneyType = SystemTips.GetTipsContent("Goods_MbindCoin");
                }
                tips = tips + SystemTips.GetTipsContent("ItemError_" + result.m_nError, new string[2] { string.Empty, moneyType }); 
            }
            else
            {
                tips = tips + SystemTips.GetTipsContent("ItemError_" + result.m_nError);
            }
            TipsBoxMgr.ShowOKTipsBox(tips, null);
        }
    }

    private void RefershOnCloseClotheffectSuc()
    {
        this.RefreshStuff(m_CurSelectItemType);
    }

    private void RefreshStuff(uint selectItemType)
    {
        // Restarting by name cancels a pending refresh so that only the latest selection finishes
        // loading. The uint is boxed because a named StartCoroutine passes one object argument,
        // which RefreshWnd unboxes.
        StopCoroutine("RefreshWnd");
        StartCoroutine("RefreshWnd", selectItemType);
    }

    private IEnumerator PrepareUI()
    {
        // Creates the preview player and moves both tween panels back to their start positions
        // before the first refresh.
        m_PartPlayer = PartPlayer.CreatePartPlayer();
        m_MainUITween.transform.localPosition = m_MainUITween.from;
        m_PreviewTween.transform.localPosition = m_PreviewTween.from;
        m_IsShowPreview = false;
        if (m_PickCtrl != null)
        {
            m_PickCtrl.Init();
        }
        if (m_StuffList != null)
        {
            m_StuffList.Hide();
        }
        // RefreshWnd is driven inline here, one yield per frame, so stopping PrepareUI also stops
        // this first refresh.
        IEnumerator itor = RefreshWnd(m_CurSelectItemType);
        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    private IEnumerator RefreshWnd(object o)
    {
        uint curSelectItemType = (uint)o;
        SetBtnState();
        SetGuideState();
        IEnumerator itor = null;
        uint nextLevelEffectId = 0;
        bool showPlayer = false;
        Money_Type moneyType = Money_Type.None;
        uint moneyNum = 0;
        uint curEffectId = 0;
        // For type 0 or a type the player lacks, equipItem is null. The effect ids then stay 0 and
        // no model is loaded.
        CEquipItem equipItem = GetEquipItemByItemType(curSelectItemType) as CEquipItem;
        ItemCloth_Type clothPos = ItemCloth_Type.ItemCloth_Type_Begin;
        ClothEffectStaticDataMgr clothEffectDataMgr = EffectInfoMgr.m_ClothEffectStaticDataMgr;
        if (equipItem != null)
        {
            curEffectId = equipItem.m_EffectId;
            ClothEffectLevelUpInfo levelUpInfo = clothEffectDataMgr.GetLevelUpInfo(curEffectId);
            if (levelUpInfo != null)
            {
                nextLevelEffectId = levelUpInfo.m_NextLevelEffectId;
            }
            clothPos = (ItemCloth_Type)equipItem.GetClothPos();
            // The filter changes only when an item is found; otherwise the previous filter stays.
            m_CurFilter = this.GetChooseFilter(clothPos);
        }
        // The attribute tags show next-level values, using the next effect's related item id as
        // the stone id in ShowClothAttr.
        ClothEffectInfo nextLevEffect = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetNextLevelEffect(curEffectId);
        if (nextLevEffect != null)
        {
            this.ShowClothAttr(curSelectItemType, nextLevEffect.m_RelatedItemId);
        }
        // This must come before GetLevelCostItem below, because that method reads m_CurEffectInfo.
        m_CurEffectInfo = clothEffectDataMgr.GetClothEffectInfoByEffectId(curEffectId);
        if (m_StuffList != null)
        {
            m_LevelUpConst = GetLevelCostItem();
            m_StuffList.InitItemList(m_LevelUpConst.m_ListLevelCostItem);
            moneyType = (Money_Type)m_LevelUpConst.m_LevelCostMoneyType;
            moneyNum = m_LevelUpConst.m_LevelCostMoneyNum;
        }
        m_StuffList.InitIcon(equipItem);
        // A model is loaded only when a next level exists. Otherwise the player's model is
        // released and ShowTweenAni slides the preview back.
        if (nextLevelEffectId != 0)
        {
            //装备materal 强化效果
            if (equipItem.ItemInfo != null)
            {
                string partRes = equipItem.ItemInfo.m_strAtlas + ".clh";
		        itor = m_PartPlayer.Load(equipItem.ItemInfo.m_ClothColor, partRes, clothPos, nextLevelEffectId, IsBoy());
                // Blocks the level-up button until the load loop ends. The flag is cleared after
                // both branches.
                m_InLoadPlayer = true;
		        while (itor.MoveNext())
		        {
		            yield return null;
		        }
                showPlayer = true;
                m_ShowClothType = clothPos;
            }
        }
        else
        {
            m_PartPlayer.Release();
        }
        m_InLoadPlayer = false;
        // The cost display and the panel moves wait until any model load has finished.
        SetMoneyCost(moneyType, moneyNum);
        ShowTweenAni(showPlayer, nextLevelEffectId);
    }

    private void ShowTweenAni(bool showPlayer, uint nextLevelEffectId)
    {
        // The help button is usable only while no preview is shown.
        m_BtnHelp.isEnabled = !showPlayer;
        if (showPlayer)
        {
            // The level shown in the preview text defaults to 1 when the next effect's info is
            // missing.
            ushort level = 1;
            ClothEffectInfo clothEffectInfo = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectInfoByEffectId(nextLevelEffectId);
            if (clothEffectInfo != null)
            {
                level = clothEffectInfo.m_Level;
            }
            m_LabelPreInfo.text = SystemTips.GetTipsContent("ClothEffect_LevelUpPreview", new string[] { string.Empty, level.ToString() });

            // The first show runs a chain: the preview panel moves to its target, PreviewTweenEnd
            // moves the main panel to its target, and TweenEnd shows the model. Once the preview
            // is already out, only the preview control is refreshed.
            if (!m_IsShowPreview)
            {
                OnTween(PretweenEndFunc, m_PreviewTween.gameObject, m_PreviewTween.to);
                m_IsShowPreview = true;
            }
            else
            {
                m_PreviewCtrl.Show(m_ShowClothType, m_PartPlayer);
            }            
        }
        else
        {
            if (m_IsShowPreview)
            {
                // Hiding reverses the chain: the main panel returns, then TweenEnd, seeing the
                // flag false, moves the preview panel back.
                OnTween(TweenEndFunc, m_MainUITween.gameObject, m_MainUITween.from);
                m_IsShowPreview = false;
            }
        }
    }

    private void ShowClothAttr(uint clothID, uint stoneID)
    {
        // A cloth id of 0 leaves the tags unchanged.
        if (clothID == 0)
        {
            return;
        }
        CHandbookInfo handbookInfo = HandbookInfoMgr.GetHandBookInfo(clothID);
        if (handbookInfo == null)
        {
            Debug.Log("Show Cloth Attribye Error: Handbook Info is null! Cloth ID: " + clothID);
        }
        else
        {
            List<ClothAttributeInfo> attrInfos = new List<ClothAttributeInfo>();
            attrInfos.AddRange(handbookInfo.mListClothAttr);
            // Fills as many tags as both lists allow. For example, with 4 tags and 3 attributes,
            // only the first three are set and the fourth keeps its old content.
            for (int index = 0; index < m_ListClothAttrTagItem.Count && index < attrInfos.Count; index++)
            {
                ClothAttribute_TagItem tagItem = m_ListClothAttrTagItem[index];
                ClothAttributeInfo attrInfo = attrInfos[index];
                if (tagItem != null && attrInfo != null)
                {
                    Byte attrGroupByid = HandbookInfoMgr.GetAttrGroupByID(attrInfo.m_nAttrID);
                    // Each value is the base value plus the bonus the stone item gives to the
                    // attribute's group. A nonzero bonus marks the tag as increased.
                    UInt32 addedValue = HandbookInfoMgr.GetAddedValueByAttrGroup(stoneID, attrGroupByid);
                    bool isAttrHasAdd = addedValue > 0 ? true : false;
                    tagItem.InitAttributeTag(attrInfo.m_nAttrID, attrInfo.m_nAttrValue + addedValue, true, isAttrHasAdd, true);
                }
            }
        }        
    }

    private ClothEffectLevelUpCostInfo GetLevelCostItem()
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null)
        {
            if (m_CurEffectInfo != null)
            {
                ClothEffectLevelUpInfo lelUpInfo = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetLevelUpInfo(m_CurEffectInfo.m_EffectID);
                if (lelUpInfo != null)
                {
		            ClothEffectHandbookProgress progress = player.RoleItem.GetClothEffectHandbookcProgress(m_CurEffectInfo.m_SuitID);
		            uint totalProgress = progress.m_CompleteProgress;

		            // Suit handbook progress below 100 uses the normal cost, and 100 or more uses
		            // the discounted cost. For example, 99 gives the normal cost and 100 gives the
		            // discount.
		            if (totalProgress < 100)
		            {
			            return lelUpInfo.m_LevelUpCostInfo;
		            }

		            return lelUpInfo.m_DiscountsLevelUpCostInfo;
		            }
            }
        }
        else
        {
            Debug.LogError("ClothEffect_LevelUpCtrl GetLevelCostItem, NewPlayer can not be null.");
        }
		// A missing player, effect or level-up entry ends here with a new empty cost info rather
		// than null.
		return new ClothEffectLevelUpCostInfo();
	}

    private void OnClickClose()
    {
        this.Hide();
        if (m_ClothEffectCtrl != null)
        {
            m_ClothEffectCtrl.BackToMainUI();
        }
    }

    private void OnClickLevelUp()
    {
        // Clicks are ignored while a model is loading or when no current effect is known.
        if (!m_InLoadPlayer)
        {
            if (m_CurEffectInfo == null)
            {
                return;
            }
            if (m_LevelUpConst != null)
            {
                // Converts the cost items into reward elements so the shared exchange-tip text can
                // list them with the money cost. The request is sent only if the player answers
                // yes.
                List<RewardItemElem> itemElemList = new List<RewardItemElem>();
                List<ClothEffectItemConfig> listItem = m_LevelUpConst.m_ListLevelCostItem;
                for (int i = 0; i < listItem.Count; i++)
                {
                    RewardItemElem elem = new RewardItemElem();
                    elem.m_nItemID = listItem[i].ItemID;
                    elem.m_nCount = listItem[i].ItemCount;
                    itemElemList.Add(elem);
                }
                string tips = GlobalFunc.GetExchangeTips(itemElemList, m_LevelUpConst.m_LevelCostMoneyNum, (byte)m_LevelUpConst.m_LevelCostMoneyType);
                TipsBoxMgr.ShowYesNoTipsBox(tips, new CallBKNoData(SureLevelUp));
            }
        }
    }

    private void OnClickPickItem()
    {
        if (m_PickCtrl != null)
        {
            // The seed lists the main player's clothes that can be upgraded. With none, a tip is
            // shown instead of the picker, which also receives the guide flag and the guide's
            // first item type.
            IClothEffectSeed seed = new ClothEffectLevelUpSeed(CommonLogicData.MainPlayer.RoleItem);
            if (seed.GetClothList().Count > 0)
            {
                m_PickCtrl.Show(seed, this, this.InGuide(), GetGuideItemType(1));
            }
            else
            {
                string tips = SystemTips.GetTipsContent("ClothEffect_LevelupNoCloth");
                TipsBoxMgr.ShowOKTipsBox(tips, null);
            }
        }
    }

    private void SureLevelUp()
    {
        // The item is looked up again at confirmation time and identified to the server by column
        // and slot. Nothing is sent if it is gone.
        CItemBase chooseItemBase = GetEquipItemByItemType(m_CurSelectItemType);
        if (chooseItemBase != null)
        {
            GameMsg_C2S_LevelUpEffect msg = new GameMsg_C2S_LevelUpEffect();
            msg.m_nColumn = chooseItemBase.m_nColumn;
            msg.m_nSlot = chooseItemBase.m_nIndex;
            NetworkMgr.SendMsg(msg);
        }
    }

    private void PreviewTweenEnd()
    {
        // This runs after the preview panel moves. It continues the chain only when opening,
        // because the closing chain ends here with the flag false.
        if (m_IsShowPreview)
        {
            OnTween(TweenEndFunc, m_MainUITween.gameObject, m_MainUITween.to);
        }
    }

	private void TweenEnd()
    {
        // Opening ends by showing the model in the preview control, and closing continues by
        // moving the preview panel back.
        if (m_IsShowPreview)
        {
            m_PreviewCtrl.Show(m_ShowClothType, m_PartPlayer);
        }
        else
        {
            OnTween(PretweenEndFunc, m_PreviewTween.gameObject, m_PreviewTween.from);
        }
    }

    private void OnTween(string finishMethod, GameObject tweenGo, Vector3 pos)
    {
        // Builds a 0.2 second linear move in local space. When it ends, iTween calls finishMethod
        // on this object, which chains the panel steps.
        Hashtable parm = new Hashtable();
        parm.Add("position", pos);
        parm.Add("time", 0.2f);
        parm.Add("oncompletetarget", gameObject);
        parm.Add("oncomplete", finishMethod);
        parm.Add("islocal", true);
        parm.Add("easetype", iTween.EaseType.linear);

        iTween.MoveTo(tweenGo, parm);
    }

    private void SetMoneyCost(Money_Type moneyType, uint moneyNumber)
    {
        // A zero cost shows the no-money object instead. In that case m_MoneyType keeps its
        // previous value, because only the nonzero branch calls GetMoneySpriteName.
        if (moneyNumber > 0)
        {
            m_GoMoney.SetActive(true);
            m_GoNoMoney.SetActive(false);
            m_LabelMoney.text = moneyNumber.ToString();
            string spriteName = GetMoneySpriteName(moneyType);
            m_SpriteMoneyType.spriteName = spriteName;
        }
        else
        {
            m_GoNoMoney.SetActive(true);
            m_GoMoney.SetActive(false);
        }
        RefreshMoneyPos();
    }

    private string GetMoneySpriteName(Money_Type moneyType)
    {
        m_MoneyType = moneyType;
        if (moneyType == Money_Type.GoldCoin)
        {
            return "shangcheng_quan";
        }
        else if (moneyType == Money_Type.MB)
        {
            return "shangcheng_M";
        }
        // Any currency other than gold coin and MB, including None, gets this sprite.
        return "shangcheng_M_bd";
    }

    private ClothEffectFilter GetChooseFilter(ItemCloth_Type clothType)
    {
        if (clothType == ItemCloth_Type.ItemCloth_Type_Body)
        {
            return ClothEffectFilter.Coat;
        }
        else if (clothType == ItemCloth_Type.ItemCloth_Type_Leg)
        {
            return ClothEffectFilter.Pant;
        }
        else if (clothType == ItemCloth_Type.ItemCloth_Type_Suit)
        {
            return ClothEffectFilter.Suit;
        }
        else if (clothType == ItemCloth_Type.ItemCloth_Type_Feet)
        {
            return ClothEffectFilter.Shoes;
        }
        else
        {
            // Any slot other than body, leg, suit or feet maps to Hair.
            return ClothEffectFilter.Hair;
        }
    }

    private void SetBtnState()
    {
        // The button is enabled and the label outlined only when a cloth is selected.
        bool isEnable = false;
        if (m_CurSelectItemType != 0)
        {
            isEnable = true;
        }
        if (m_BtnLevelUp != null)
        {
            m_BtnLevelUp.isEnabled = isEnable;
        }
        if (m_LabelLevelUp != null)
        {
            m_LabelLevelUp.effectStyle = (isEnable ? UILabel.Effect.DupOutline : UILabel.Effect.None);
        }
    }

    private void SetGuideState()
    {
        bool setPickGuide = false;
        bool setLevelUpGuide = false;
        // Exactly one of the two guide objects is active: the pick guide when nothing is selected,
        // and the level-up guide otherwise.
        if (m_CurSelectItemType == 0)
        {
            setPickGuide = true;
        }
        if (m_CurSelectItemType != 0)
        {
            setLevelUpGuide = true;
        }

        if (m_GuideCloth != null)
        {
            m_GuideCloth.SetActive(setPickGuide);
        }

        if (m_GuideLevelUp != null)
        {
            m_GuideLevelUp.SetActive(setLevelUpGuide);
        }
    }

    private void RefreshMoneyPos()
    {
        Vector3 pos = Vector3.zero;
        // Text width is the printed size times the label's x scale, and the sprite's x scale is
        // used as its width.
        float textWidth = GlobalValue.s_UIFont.CalculatePrintedSize(m_LabelMoney.text, true, m_LabelMoney.symbolStyle).x * m_LabelMoney.transform.localScale.x;
        float spriteWidth = m_SpriteMoneyType.transform.localScale.x;
        pos = m_LabelMoney.transform.localPosition;
        // The label goes at half the sprite width, and the sprite is moved left by half of sprite
        // plus text. For example, with a sprite width of 30 and a text width of 40, the label sits
        // at 15 and the sprite at 15 − 35 = −20.
        pos.x = 0;
        pos.x += m_SpriteMoneyType.transform.localScale.x * 0.5f;
        m_LabelMoney.transform.localPosition = pos;
        pos = m_SpriteMoneyType.transform.localPosition;
        pos.x = m_LabelMoney.transform.localPosition.x;
        pos.x -= (spriteWidth + textWidth) * 0.5f;
        m_SpriteMoneyType.transform.localPosition = pos;
    }

    //是否在新手引导了
    private bool InGuide()
    {
        // True only while the cloth-effect level-up guide step is current and its quest is not yet
        // completed.
        if (NewGuideData.m_GuideQuestState < (uint)GuideQuestState.State_Completed && NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp)
        {
            return true;
        }
        return false;
    }

    //显示新手引导的响铃
    private void ShowNewGuideArrow()
    {
        //正在新手引导，并且未完成
        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp)
        {
            if (NewGuideData.m_GuideQuestState < (uint)GuideQuestState.State_Completed)
            {
                //显示给服装挂标签
                if (m_CurSelectItemType == 0)
                {
                    // With nothing selected the arrow points at the cloth slot. With a selection,
                    // it points at the level-up button only when the selection matches the guide's
                    // item type for this gender, and at the cloth slot otherwise. A guide type of
                    // 0 leaves the arrow as it is.
                    DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDockCloth, GuideArrowDir.Right);
                }
                else//开始强化的
                {
                    uint type = GetGuideItemType(1);
                    if (type != 0)
                    {
                        if (type == m_CurSelectItemType)
                        {
                            DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDockLevelUp, GuideArrowDir.Right);
                        }
                        else
                        {
                            DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDockCloth, GuideArrowDir.Right);
                        }
                    }
                }
            }
            //完成
            if (NewGuideData.m_GuideQuestState == (uint)GuideQuestState.State_Completed)
            {
                // Once the quest is completed, the arrow points up at the close button.
                DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewGuideDockClose, GuideArrowDir.Up);
            }
        }
    }

    //隐藏新手引导的响铃
    private void HideNewGuideArrow()
    {
        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp)
        {
            // The arrow is detached only during this guide step.
            DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
        }
    }

    private uint GetGuideItemType(int index)
    {
        bool isBoy = false;
        if (CommonLogicData.MainPlayer != null && CommonLogicData.MainPlayer.RoleAttr != null)
        {
            isBoy = CommonLogicData.MainPlayer.RoleAttr.IsBoy;
        }
        uint guideItemType = 0;
        // The parameter holds '|'-separated pairs, one pair per index, with the boy's entry first.
        // For "11|12|21|22", index 1 gives 11 for a boy and 12 otherwise, and index 2 gives 21 or
        // 22.
        string subbackparam = NewGuideData.m_GuideQuestParam2;
        string[] values = subbackparam.Split(new char[] { '|' });
        int valueIndex = (index - 1) * 2;
        if (!isBoy)
        {
            valueIndex++;
        }
        if (valueIndex < values.Length)
        {
            // A missing entry keeps 0, and TryParse sets 0 for text it cannot parse, so callers
            // treat 0 as no guide item. Missing player attributes count as not a boy.
            uint.TryParse(values[valueIndex], out guideItemType);
        }
        return guideItemType;
    }

    //根据装备类型获取装备
    private CItemBase GetEquipItemByItemType(uint itemType)
    {
        CItemBase item = null;
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null && player.RoleItem != null)
        {
            // Returns null when there is no main player or item container, or when the player has
            // no item of the type.
            item = player.RoleItem.GetItemByType(itemType);
        }
        return item;
    }

    //是否是男孩
    private bool IsBoy()
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null && player.RoleAttr != null)
        {
            return player.RoleAttr.IsBoy;
        }
        // Missing player data counts as not a boy when choosing the model in RefreshWnd.
        return false;
    }
}
