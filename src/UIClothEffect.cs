/*
 * Drives the cloth-effect window. OnShowWnd resets the three child panels, subscribes to two guide
 * messages and starts _InitWnd. _InitWnd chooses the return target (m_InitFlag), loads the
 * background, marks the window ready and may jump straight to the replace or level-up panel.
 * OnClickClose uses m_InitFlag to go back to the world, a building, a room or another UI.
 * OnHideWnd undoes the show steps: it unsubscribes, stops the coroutine, resets the panels,
 * releases the background and detaches guide arrows. Where guide arrows appear depends on
 * NewGuideData's current step and its quest state.
 */
using UnityEngine;
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.UI;
using PrideLor.Client.Network.NPC;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.FairyRoom;
using PrideLor.Client.Network.Room;
using PrideLor.Client.Network;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.Lobby;
using PrideLor.Client.Logic.CoinExchange;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Prefab;

/// <summary>
/// Passed in WndData.ExData. m_Zone picks the panel opened after loading, m_itemType is handed to
/// that panel's Show, and m_FromUIFlag feeds the return target.
/// </summary>
public class ClothEffectUIParam
{
    public enum Zone : byte
    {
        Main = 0,
        Replace = 1,
        LevelUp = 2,
    }

    public Zone m_Zone = Zone.Main;

    public uint m_itemType;

    public UIFlag m_FromUIFlag = UIFlag.none;
}

public class UIClothEffect_Ctrl : UIWnd
{
    #region members

    [SerializeField]
    private GameObject m_MainUI;

    [SerializeField]
    private ClothEffect_ReplaceCtrl m_ReplaceCtrl;

    [SerializeField]
    private ClothEffect_LevelUpCtrl m_LevelUpCtrl;

    [SerializeField]
    private ClothEffect_PickCtrl m_PickUpUI;

    [SerializeField]
    private UITexture m_TextureBg;

    [SerializeField]
    private GameObject[] m_ScalePS;

    [SerializeField]
    private Transform m_NewDockCloseBtn;

    [SerializeField]
    private Transform m_NewDockReplaceBtn;

    [SerializeField]
    private Transform m_NewDockLevelUpBtn;

    [SerializeField]
    private GameObject m_objHandBook;

    /// <summary>
    /// Stays null when ExData is missing or of another type. It is forwarded unchanged to the
    /// handbook window.
    /// </summary>
    private ClothEffectUIParam m_Param = null;

    private string m_BgTextureName = "mfgf_bg";

    /// <summary>
    /// Reset to none only in OnClickClose, so a value from an earlier opening can survive hide and
    /// show. _InitWnd relies on this when the window is entered from the mall.
    /// </summary>
    private UIFlag m_InitFlag = UIFlag.none;
    public UIFlag InitFlag
    {
        get { return m_InitFlag; }
    }
    #endregion

    public override void OnShowWnd(WndData wndData)
    {
        // Handbook button visibility follows the function switch.
        bool isOpen = SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Handbook);//图鉴是否打开
        m_objHandBook.SetActive(isOpen);
        
        HideChildUI();
        AddEventListener();
        // Started by name so that OnHideWnd can stop it with StopCoroutine using the same string.
        StartCoroutine("_InitWnd", wndData);
    }

    public override void OnHideWnd()
    {
        // Unsubscribing and stopping the coroutine come first, so no guide message or load step
        // runs after the window starts hiding.
        RemoveEventListener();
        StopCoroutine("_InitWnd");
        HideChildUI();
        ReleaseBgTexture();
        HideNewGuideArrow();
        base.OnHideWnd();
    }

    /// <summary>
    /// The message names here must match those in RemoveEventListener character for character, or
    /// the handlers stay subscribed after hiding.
    /// </summary>
    private void AddEventListener()
    {
        Messenger.AddListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);
        Messenger.AddListener("NewGuide_ShowGuideArrow_OnCloseClothEffect ", ShowGuideDialog);
    }

    private void RemoveEventListener()
    {
        Messenger.RemoveListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);
        Messenger.RemoveListener("NewGuide_ShowGuideArrow_OnCloseClothEffect ", ShowGuideDialog);
    }

    /// <summary>
    /// Undoes the main-panel hiding done by ToLevelUp and ToReplace, and puts the guide arrow back.
    /// </summary>
    public void BackToMainUI()
    {
        m_MainUI.SetActive(true);
        ShowNewGuideArrow();
    }

    void Start()
    {
        Debug.Log("Useless variable," + m_ScalePS);
    }

    void OnClickReplace()
    {
        // The button passes item id 0. _InitWnd passes the item type from the parameter instead.
        ToReplace(0);
    }

    void OnClickLevelUp()
    {
        ToLevelUp(0);
    }
    
    void OnClickLibrary()
    {
        GlobalFunc.SendUmengEventName("tujain_mofa");
        HandbookUIParam param = new HandbookUIParam();
        param.mShowUIType = HandbookUIType.ClothEffect;
        param.mFromUIFlag = UIID;
        param.mParam = m_Param;
        UIMgr.ShowUISync(UIFlag.ui_handbook, param, UIID);
    }

    /// <summary>
    /// Picks the way back in this order. With no current scene, the InitFlag UI is shown. With a
    /// WorldScene, a lobby origin switches building and any other origin leaves the building. With
    /// a scene but no WorldScene, the InitFlag UI is shown and the server is told: a Fairy room
    /// sends a role state (Ready for the host, Wait otherwise), and any other room type sends
    /// OutEquip.
    /// </summary>
    void OnClickClose()
    {
        if (CSceneBehaviour.Current != null)
        {
            WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
            if (worldScene != null)
            {
                if (InitFlag == UIFlag.ui_lobby)
                {
                    SwitchInfo sinfo = new SwitchInfo(UIID, InitFlag);
                    worldScene.SwitchBuilding(sinfo);
                }
                else
                {
                    worldScene.LeaveBuilding(UIID);
                }
            }
            else
            {
                UIMgr.ShowUISync(InitFlag, null, UIID);

                if (RoomData.RoomType == CreateRoomType.Fairy)
                {
                    RoleRoomState state = RoleRoomState.Wait;
                    GameMsg_C2S_NewChangeRoleRoomState msg = new GameMsg_C2S_NewChangeRoleRoomState();
                    msg.m_nRoomType = (byte)RoomData.RoomType;
                    if (RoomData.IsHost)
                    {
                        state = RoleRoomState.Ready;
                    }
                    msg.m_nRoleRoomState = (byte)state;
                    NetworkMgr.SendMsg(msg);
                }
                else
                {
                    NetworkMgr.SendMsg(new GameMsg_C2S_OutEquip() { m_nRoomType = (byte)RoomData.RoomType });
                }
            }
        }
        else
        {
            UIMgr.ShowUISync(InitFlag, null, UIID);
        }

        // Cleared so that the next opening decides the return target again.
        m_InitFlag = UIFlag.none;
    }

    void ToLevelUp(uint itemId)
    {
        GlobalFunc.SendUmengEventName("mofa_mgf_mofjj");
        // Hides the main panel before showing the child; BackToMainUI turns it back on.
        m_MainUI.SetActive(false);
        m_LevelUpCtrl.Show(itemId);
    }

    void ToReplace(uint itemId)
    {
        GlobalFunc.SendUmengEventName("mofa_mgf_mofgz");
        m_MainUI.SetActive(false);
        m_ReplaceCtrl.Show(itemId);
    }

    /// <summary>
    /// Return-target rule. A source other than the mall always overwrites m_InitFlag. The mall is
    /// used only when nothing is stored yet. With no usable parameter, the world is used only when
    /// nothing is stored. Example: stored ui_lobby and source ui_mall keeps ui_lobby; stored none
    /// and source ui_mall gives ui_mall.
    /// </summary>
    IEnumerator _InitWnd(object o)
    {
        m_Param = null;
        WndData wndData = o as WndData;
        if (wndData != null && wndData.ExData != null)
        {
            m_Param = wndData.ExData as ClothEffectUIParam;
            if (m_Param != null)
            {
                //设置跳转入口
                if (m_Param.m_FromUIFlag != UIFlag.ui_mall)
                {
                    m_InitFlag = m_Param.m_FromUIFlag;
                }
                else if (m_InitFlag == UIFlag.none)
                {
                    m_InitFlag = m_Param.m_FromUIFlag;
                }
            }
            else if (m_InitFlag == UIFlag.none)
            {
                m_InitFlag = UIFlag.ui_world;
            }
        }
        else if (m_InitFlag == UIFlag.none)
        {
            m_InitFlag = UIFlag.ui_world;
        }

        // Steps the loader by hand, one frame per MoveNext, so the background is in place before
        // ReadyShow is set.
        IEnumerator itor = LoadBgTexture();
        while (itor.MoveNext())
        {
            yield return null;
        }
        
        ReadyShow = true;
        ShowNewGuideArrow();
        
        // The main panel is shown first; a LevelUp or Replace zone then hides it again inside
        // ToLevelUp or ToReplace.
        m_MainUI.SetActive(true);
        if (m_Param != null)
        {
            if (m_Param.m_Zone == ClothEffectUIParam.Zone.LevelUp)
            {
                ToLevelUp(m_Param.m_itemType);
            }
            else if (m_Param.m_Zone == ClothEffectUIParam.Zone.Replace)
            {
                ToReplace(m_Param.m_itemType);
            }
        }

        // The quest broadcast fires only when the window opens on its main zone or without a
        // parameter. The mode passed allows broadcasting with no subscriber.
        if (m_Param != null)
        {
            if (m_Param.m_Zone == ClothEffectUIParam.Zone.Main)
            {
                Messenger<uint>.Broadcast("QuestFunction", (uint)ActiveQuestType.FunctionOpen, MessengerMode.DONT_REQUIRE_LISTENER);
            }
        }
        else
        {
            Messenger<uint>.Broadcast("QuestFunction", (uint)ActiveQuestType.FunctionOpen, MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }
        
    /// <summary>
    /// Calls Init on each child controller; it runs on both show and hide, so each opening starts
    /// from the same child state.
    /// </summary>
    void HideChildUI()
    {
        m_ReplaceCtrl.Init();
        m_LevelUpCtrl.Init();
        m_PickUpUI.Init();
    }

    /// <summary>
    /// Keeps the widget hidden while loading. If no texture comes back, the widget is still shown
    /// with whatever mainTexture it already had.
    /// </summary>
    IEnumerator LoadBgTexture()
    {
        m_TextureBg.gameObject.SetActive(false);
        IEnumerator itor = ExtraLoader.LoadExtraTextureSync(m_BgTextureName);
        while (itor.MoveNext())
        {
            yield return null;
        }

        Texture tex = ExtraLoader.GetExtraTexture(m_BgTextureName);
        if (tex != null)
        {
            m_TextureBg.mainTexture = tex;
        }
        m_TextureBg.gameObject.SetActive(true);
    }

    private void ReleaseBgTexture()
    {
        // The widget's reference is dropped before the loader releases the texture, so it never
        // points at a released texture.
        m_TextureBg.mainTexture = null;
        ExtraLoader.ReleaseExtraTexture(m_BgTextureName, null);
    }

    /// <summary>
    /// Below quest state 4, a downward arrow goes on the button for the current step (replace or
    /// level-up). At exactly state 4, for any of the three cloth-effect steps, a left arrow goes on
    /// the close button. Example: level-up step at state 2 targets the level-up button; at state 4
    /// it targets the close button.
    /// </summary>
    private void ShowNewGuideArrow()
    {
        if (NewGuideData.m_GuideQuestState < 4)
        {
            Transform trans = null;
            if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectReplace)
            {
                trans = m_NewDockReplaceBtn;
            } 
            else if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp)
            {
                trans = m_NewDockLevelUpBtn;
            }

            if (trans != null)
            {
                DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(trans, GuideArrowDir.Down);
            }
        }

        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideOpenClothEffect ||
            NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp ||
            NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectReplace)
        {
            if (NewGuideData.m_GuideQuestState == 4)
            {
                DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow(m_NewDockCloseBtn, GuideArrowDir.Left);
            }
        }
    }

    /// <summary>
    /// Detaches in two cases: state below 4 on the replace or level-up step, and state 4 on the
    /// open step.
    /// </summary>
    private void HideNewGuideArrow()
    {
        if (NewGuideData.m_GuideQuestState < 4)
        {
            if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectReplace ||
                NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideClothEffectLevelUp)
            {
                DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
            }
        }

        if (NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideOpenClothEffect &&
            NewGuideData.m_GuideQuestState == 4)
        {
            DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
        }
    }

    /// <summary>
    /// On the open step, the end dialog is shown once: the need flag is cleared first, and the
    /// dialog is skipped on the first world entry. On any other step, the arrow is refreshed
    /// instead.
    /// </summary>
    private void ShowGuideDialog()
    {
        if (NeedShowDialog())
        {
            if (!NewGuideData.m_HasShowDialog && !NewGuideData.m_HasShowDialog && NewGuideData.m_NeedShowEndDialog)
            {
                NewGuideData.m_NeedShowEndDialog = false;
                if (!MainLogic.FirstEnterWorld)
                {
                    NewGuideData.ShowQuestEndDialog();
                }
            }
        }
        else
        {
            ShowNewGuideArrow();
        }
    }
    
    private bool NeedShowDialog()
    {
        if ((NewGuideData.m_CurrentGuideStep == NewGuideStep.GuideOpenClothEffect))
        {
            return true;
        }
        return false;
    }
}
