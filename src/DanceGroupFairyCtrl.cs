/*
 * Drives the fairy-land window of the dance-group mode. On show it hides every sub-panel, points
 * the current scene's FairyOperation component at the current and maximum level, shows the
 * challenge count and reward badges, and starts the guide for a player whose fairy state is Start.
 * Most button handlers only send a request through DanceGroupFairyData, and the matching server
 * reply, registered in Start through NetObserver, opens or refreshes a panel, so most actions take
 * two steps. DanceGroupFairyData's static fields (state, guide step, level ids, reward flag, rank
 * rule) are the state shared between clicks, replies and sub-panels. m_RequestRoomUnit remembers
 * the last lobby unit, so refresh requests and room-list replies can reach it without passing it
 * around.
 */
using System;
using UnityEngine;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Character;
using PrideLor.Client.Data;
using PrideLor.Client.Logic.Loading;

public class DanceGroupFairyCtrl : UIWnd
{
    #region main

    /// <summary>
    /// Fade tween of the return-to-current-level button; ShowReturnCurLevel fades it and toggles
    /// its collider, and the scene calls it through the callback given in InitScene.
    /// </summary>
    [SerializeField]
    private TweenAlpha m_ReturnCurLevelTween;
    [SerializeField]
    private UILabel m_LblChallengeCount;
    /// <summary>
    /// Reward badges that are shown or hidden together by ShowRewardTips; null slots in the array
    /// are skipped.
    /// </summary>
    [SerializeField]
    private GameObject[] m_GoRewardTips;
    [SerializeField]
    private DanceGroupFairyRank m_FairyCurRank;
    [SerializeField]
    private DanceGroupFairyRank m_FairyLastRank;
    [SerializeField]
    private Glob_RuleCtrl m_FairyRankRule;
    [SerializeField]
    private Glob_RuleCtrl m_FairyStorageRule;
    [SerializeField]
    private DanceGroupFairyStage m_FairyStage;
    [SerializeField]
    private DanceGroupFairyLobby m_FairyLobby;
    [SerializeField]
    private DanceGroupFairyStorage m_FairyStorage;
    [SerializeField]
    private DanceGroupFairyInput m_FairyInput;
    [SerializeField]
    private DanceGroupFairyGuide m_Guide;

    /// <summary>
    /// Null until RequestLobby is first given a non-null unit; a later null argument leaves the
    /// stored unit as it was.
    /// </summary>
    private DanceGroupFairyLobbyUnit m_RequestRoomUnit; // to easy send msg, use this, not pass parameter

    protected override void OnEnable() 
    {
        base.OnEnable();

        // Added here and removed in OnDisable, so the handler is registered once for each enable
        // and does not fire while the window is disabled.
        Messenger.AddListener("NewGuide_ShowGuideArrow", OnHideNewGuideDialog);
    }

    protected override void OnDisable() 
    {
        base.OnDisable();

        Messenger.RemoveListener("NewGuide_ShowGuideArrow", OnHideNewGuideDialog);
    }
    
    /// <summary>
    /// Every sub-panel is hidden first, so panels left open on a previous show do not reappear; the
    /// scene is then set up before the counters and the guide.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        // hide unenabled modules
        HideOtherModule();

        InitScene();
        ShowFairyMain();

        // new player, begin guide
        if (DanceGroupFairyData.m_FairyState == FairyState.Start)
        {
            ShowFairyGuide();
        }

        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        // Drops the scene data gathered while the window was open before the base class hides the
        // window.
        DanceGroupFairyData.ClearFairySceneData();

        base.OnHideWnd();
    }

    /// <summary>
    /// Unity calls Start once, before the first frame after the first enable, so these server
    /// handlers are registered once for this component and are not tied to OnEnable and OnDisable.
    /// </summary>
    void Start()
    {
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_RANK, OnFairyRank);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_STORAGEBOX_INFO, OnFairyStorageCount);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_REWARD, OnFairyReward);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_RANK_CONFIG, OnFairyRankRule);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_CHAPTER_INFO, OnFairyLevelInfo);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_GetFairyLandRoomListResult, OnGetFairyRoomListRes);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLandChanllegeTimesNotify, OnFairyChanllegeNotify);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLandCurrentChapterNotify, OnFairyCurLevelNotify);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLandChapterScoreNotify, OnFairyCurScoreNotify);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FairyLandResetZero, OnFairyLandResetZero);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_FairyLandBuyChanllengeTimes, OnFairyBugChallenge);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_CreateRoomFail, OnCreateRoomFail);
        NetObserver.AddNetMsgProcessor(PrideLor.Client.Network.GameMsgType.MSG_S2C_EnterRoomFail, OnEnterRoomFail);
    }

    /// <summary>
    /// request lobby whith already record room data : m_RequestRoomUnit
    /// </summary>
    public void RequestLobby()
    {
        // If no unit has been stored yet, this passes null, and the overload logs an error and
        // sends nothing.
        RequestLobby(m_RequestRoomUnit);
    }

    /// <summary>
    /// request lobby with new room data : roomUnit 
    /// </summary>
    public void RequestLobby(DanceGroupFairyLobbyUnit roomUnit)
    {
        // Remembers the unit before sending, so OnGetFairyRoomListRes can later check the reply's
        // page against it.
        if (roomUnit != null)
        {
            m_RequestRoomUnit = roomUnit;
            DanceGroupFairyData.SendLobbyMsg(m_RequestRoomUnit.RoomPage, m_RequestRoomUnit.RoomCount);
        }
        else
        {
            Debug.LogError("DanceGroupFairyCtrl.RequestLobby roomUnit can not be null");
        }
    }

    public void FinishGuide(FairyGuideStep fairyGuideStep)
    {
        // Advances only when the given step is the current one, so clicks made outside the guide,
        // or at another step, do not move it forward.
        if (DanceGroupFairyData.m_CurGuideStep == fairyGuideStep)
        {
            if (fairyGuideStep == FairyGuideStep.OpenStorage)
            {
                // The storage step ends the guide, so the closing NPC dialog is broadcast before
                // the final advance.
                Messenger<string, string>.Broadcast("NewGuide_ShowGuideDialog", "yd_npc_4", SystemTips.GetTipsContent("FairyGuide_DialogEnd"));
            }

            m_Guide.GoToNextGuide();
        }
    }

    /// <summary>
    /// Given as the callback to BuyChallengeTimes; Yes in the tips box calls AskForCharge, and No
    /// has no callback.
    /// </summary>
    public void QueryWhetherNeedCharge()
    {
        string strTipContent = SystemTips.GetTipsContent("Goods_AskForCharge");
        string strConfirmContent = SystemTips.GetTipsContent("All_Recharge");
        TipsBoxMgr.ShowYesNoTipsBox(strTipContent, strConfirmContent, AskForCharge, null);
    }

    #endregion

    #region private method

    private void ShowFairyGuide()
    {
        // NONE means there is no guide step left to show.
        if (DanceGroupFairyData.m_CurGuideStep != FairyGuideStep.NONE)
        {
            m_Guide.ShowGuide();
        }
    }

    private void ShowFairyMain()
    {
        RefreshChallengeCount();
        ShowRewardTips(DanceGroupFairyData.m_HasLastReward);
    }

    private void ShowRewardTips(bool isShow)
    {
        GameObject goRewardTip = null;
        for (int i = 0; i < m_GoRewardTips.Length; i++)
        {
            goRewardTip = m_GoRewardTips[i];
            if (goRewardTip != null)
            {
                goRewardTip.SetActive(isShow);
            }
        }
    }

    private void ShowReturnCurLevel(bool isShow)
    {
        if (m_ReturnCurLevelTween != null)
        {
            Collider collider = m_ReturnCurLevelTween.collider;
            // The collider follows the target visibility, so the button cannot be clicked while it
            // is fading out or hidden.
            if (collider != null)
            {
                collider.enabled = isShow;
            }
            
            // Starting from the current alpha lets an interrupted fade carry on smoothly; for
            // example, at alpha 0.4 a show request tweens from 0.4 to 1 and a hide request tweens
            // from 0.4 to 0.
            m_ReturnCurLevelTween.from = m_ReturnCurLevelTween.alpha;
            m_ReturnCurLevelTween.to = isShow ? 1 : 0;
            // Reset and then Play(true) restart the tween forward with the new from and to values.
            m_ReturnCurLevelTween.Reset();
            m_ReturnCurLevelTween.Play(true);
        }
    }

    /// <summary>
    /// 有些模块没有指引等其他任何功能，需做隐藏处理，其他模块设置在 ShowFairyMain 或更详细地在各个模块中设置自身显示状态 
    /// </summary>
    private void HideOtherModule()
    {
        // hide unenabled modules
        m_FairyCurRank.gameObject.SetActive(false);
        m_FairyLastRank.gameObject.SetActive(false);
        m_FairyStage.gameObject.SetActive(false);
        m_FairyLobby.gameObject.SetActive(false);
        m_FairyStorage.gameObject.SetActive(false);
        m_FairyInput.gameObject.SetActive(false);
        // The rule panels are hidden as well; only ShowRankRule opens the rank rule panel again.
        m_FairyRankRule.gameObject.SetActive(false);
        m_FairyStorageRule.gameObject.SetActive(false);
    }

    private void InitScene()
    {
        if (CSceneBehaviour.Current != null)
        {
            FairyOperation scence = CSceneBehaviour.Current.gameObject.GetComponent<FairyOperation>();

            if (scence != null)
            {
                // The current level is raised to at least 1, so a stored id of 0 opens the scene
                // at level 1; the level click and return-button handlers are passed to the scene
                // as callbacks.
                scence.Init(UnityEngine.Mathf.Max(1, DanceGroupFairyData.m_nCurLevelId), DanceGroupFairyData.m_nMaxLevel, OnClickLevelItem, ShowReturnCurLevel);
            }
            else
            {
                Debug.LogError("DanceGroupFairyCtrl.InitScene. scence can not be null");
            }
        }
        else
        {
            Debug.LogError("DanceGroupFairyCtrl.InitScene. CSceneBehaviour.Current can not be null");
        }
    }

    private void OnHideNewGuideDialog()
    {
        m_Guide.GoToNextGuide();
    }

    private void ShowRankRule(string rule)
    {
        m_FairyRankRule.SetRule(rule);
        m_FairyRankRule.gameObject.SetActive(true);
    }

    private void RefreshScene()
    {
        if (CSceneBehaviour.Current != null)
        {
            FairyOperation scence = CSceneBehaviour.Current.gameObject.GetComponent<FairyOperation>();

            if (scence != null)
            {
                // Unlike InitScene, the stored level id is passed here without the minimum of 1.
                scence.Refresh(DanceGroupFairyData.m_nCurLevelId);
            }
            else
            {
                Debug.LogError("DanceGroupFairyCtrl.InitScene. scence can not be null");
            }
        }
        else
        {
            Debug.LogError("DanceGroupFairyCtrl.InitScene. CSceneBehaviour.Current can not be null");
        }
    }

    private void RefreshChallengeCount()
    {
        // The tip text is filled with the remaining challenges and then the maximum challenges.
        m_LblChallengeCount.text = SystemTips.GetTipsContent("Fairy_ChallengeTimes", null, DanceGroupFairyData.GetLeftChallege().ToString(), DanceGroupFairyData.GetMaxChallenge().ToString());
    }

    #region Events

    private void OnEnterRoomFail(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_EnterRoomFail realMsg = msg as PrideLor.Client.Network.Lantern.GameMsg_S2C_EnterRoomFail;
        if (realMsg != null)
        {
            // The server's error string is used as the key for the tip text.
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(realMsg.m_strError));
        }
    }

    private void OnCreateRoomFail(PrideLor.Client.Network.GameMsgBase Msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_CreateRoomFail realMsg = Msg as PrideLor.Client.Network.Lantern.GameMsg_S2C_CreateRoomFail;
        if (realMsg != null)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(realMsg.m_strError));
            Debug.LogError("DanceGroupFairyCtrl. create room fail : " + realMsg.m_strError);
        }
    }

    private void OnFairyRank(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyRank realMsg = msg as PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyRank;
        if (realMsg != null)
        {
            // The rank list can come in several messages; until the last one arrives the wait
            // indicator is restarted for the same message type, and the panels are only built on
            // the final message.
            if (realMsg.m_IsFinishList)
            {
                DanceGroupFairyRankType type = (DanceGroupFairyRankType)realMsg.m_nType;

                if (type == DanceGroupFairyRankType.LastScore)
                {
                    // Opening last-score ranks hides the current-rank panel, while opening current
                    // ranks leaves the last-rank panel as it is.
                    m_FairyCurRank.gameObject.SetActive(false);
                    m_FairyLastRank.gameObject.SetActive(true);
                    m_FairyLastRank.Init();
                    // RefreshRankList receives only the rank type from this handler, not the
                    // message.
                    m_FairyLastRank.RefreshRankList(type);
                }
                else if (type == DanceGroupFairyRankType.CurScore)
                {
                    m_FairyCurRank.gameObject.SetActive(true);
                    m_FairyCurRank.Init();
                    m_FairyCurRank.RefreshRankList(type);
                }
            }
            else
            {
                MsgWaitMgr.StartWaiting(PrideLor.Client.Network.GameMsgType.MSG_S2C_FAIRYLAND_RANK);
            }
        }
        else
        {
            Debug.Log("DanceGroupFairyCtrl.OnFairyRank GameMsg_S2C_FairyRank parse failed");
        }
    }

    private void OnFairyStorageCount(PrideLor.Client.Network.GameMsgBase msg)
    {
        // The message body is not read here; the storage panel is simply shown.
        m_FairyStorage.Show();
    }

    private void OnFairyReward(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyReward realMsg = msg as PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyReward;
        // Only reward type 0 clears the reward flag, the last-rank reward state and the badges;
        // other reward types are ignored by this handler.
        if (realMsg != null && realMsg.m_RewardType == 0)
        {
            DanceGroupFairyData.m_HasLastReward = false;
            m_FairyLastRank.RefreshRewardState(false);
            ShowRewardTips(false);
        }
    }

    private void OnFairyRankRule(PrideLor.Client.Network.GameMsgBase msg)
    {
        ShowRankRule(DanceGroupFairyData.m_StrRankRule);
    }

    private void OnFairyLevelInfo(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyLevelInfo realMsg = msg as PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyLevelInfo;
        if (realMsg != null)
        {
            // ShowStage is a coroutine, so it runs on this window over several frames.
            StartCoroutine(m_FairyStage.ShowStage(realMsg.m_LevelInfo));
        }
    }

    private void OnGetFairyRoomListRes(PrideLor.Client.Network.GameMsgBase msg)
    {
        // A room-list reply that comes before any lobby request is dropped.
        if (m_RequestRoomUnit == null)
        {
            Debug.LogError("DanceGroupFairyCtrl.OnGetFairyRoomListRes m_RequestRoomUnit can not be null");
            return;
        }

        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_GetFairyRoomListRes realMsg = msg as PrideLor.Client.Network.DanceGroup.GameMsg_S2C_GetFairyRoomListRes;
        // A reply for a page other than the one last requested is ignored, so a late reply does
        // not overwrite the page now shown.
        if (realMsg != null && m_RequestRoomUnit.RoomPage == realMsg.m_nCurPage)
        {
            m_RequestRoomUnit.InitRoomList(realMsg.m_nCurPage, realMsg.m_nRoomNum, realMsg.m_RoomInfoList);
        }
    }

    private void OnFairyCurScoreNotify(PrideLor.Client.Network.GameMsgBase Msg)
    {
        m_FairyStage.RefreshScore();
    }

    private void OnFairyLandResetZero(PrideLor.Client.Network.GameMsgBase Msg)
    {
        RefreshChallengeCount();
    }

    private void OnFairyBugChallenge(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyBugChallenge realMsg = msg as PrideLor.Client.Network.DanceGroup.GameMsg_S2C_FairyBugChallenge;
        if (realMsg != null)
        {
            // The result code is cast to the enum, and its name completes the tip key, for example
            // "Fairy_AddCount_" followed by the enum member name.
            FairyBugChallengeRes res = (FairyBugChallengeRes)realMsg.m_Res;

            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_AddCount_" + res.ToString()));

            // The window label and the stage panel each show the count, so both are refreshed.
            RefreshChallengeCount();
            m_FairyStage.RefreshChallengeCount();
        }
    }

    private void OnFairyCurLevelNotify(PrideLor.Client.Network.GameMsgBase Msg)
    {
        RefreshScene();
    }

    private void OnFairyChanllegeNotify(PrideLor.Client.Network.GameMsgBase msg)
    {
        RefreshChallengeCount();
        m_FairyStage.RefreshChallengeCount();
    }

    #endregion

    /// <summary>
    /// on click event for elements
    /// </summary>

    private void OnClickBack()
    {
        // All fairy data is cleared first; the return coroutine is started on
        // MainCoroutine.mainCoroutine instead of this window, so it does not depend on this window
        // staying active.
        DanceGroupFairyData.ClearFairyData();
        MainCoroutine.mainCoroutine.StartCoroutine(MainLogic.BackToWorld(UIFlag.ui_world, new BackToWorldData()));
    }

    /// <summary>
    /// 点击图标启动关卡选择或回到当前关卡
    /// </summary>
    private void OnClickLevelItem(int levelId)
    {
        // A level click can complete the OpenLevel guide step, whether or not the rest of the
        // method opens anything.
        FinishGuide(FairyGuideStep.OpenLevel);

        if (DanceGroupFairyData.m_FairyState == FairyState.Start)
        {
            // With a current level of 5: level 3 only shows the completed tip; level 5 opens the
            // stage and requests its info; level 7 does the same and also shows the not-completed
            // tip.
            if (levelId < DanceGroupFairyData.m_nCurLevelId)
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_CompleteLevel"));
            }
            else
            {
                m_FairyStage.gameObject.SetActive(true);
                DanceGroupFairyData.SendLevelInfoMsg(levelId);
                if (levelId > DanceGroupFairyData.m_nCurLevelId)
                {
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_UnCompleteLevel"));
                }
            }
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_NotStart"));
        }
    }

    private void OnClickRank()
    {
        DanceGroupFairyData.SendRankMsg(DanceGroupFairyRankType.CurScore);
    }

    private void OnClickLastRank()
    {
        DanceGroupFairyData.SendRankMsg(DanceGroupFairyRankType.LastScore);
    }

    private void OnClickRankRule()
    {
        string strRankRule = DanceGroupFairyData.m_StrRankRule;

        // The rule text is cached in m_StrRankRule; when it is empty it is requested, and
        // OnFairyRankRule shows it when the reply arrives.
        if (string.IsNullOrEmpty(strRankRule))
        {
            DanceGroupFairyData.SendRankRuleMsg();
        }
        else
        {
            ShowRankRule(strRankRule);
        }
    }

    private void OnClickCloseRankRule()
    {
        m_FairyRankRule.gameObject.SetActive(false);
    }

    private void OnClickStorage()
    {
        FinishGuide(FairyGuideStep.OpenStorage);

        DanceGroupFairyData.SendStorageCountMsg();
    }

    private void OnClickGuide()
    {
        if (DanceGroupFairyData.m_FairyState == FairyState.Start)
        {
            // The guide is reset first, so ShowFairyGuide finds a step other than NONE and shows
            // it again.
            DanceGroupFairyData.ReGuide();
            ShowFairyGuide();
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_NotStart"));
        }
    }

    private void OnClickChat()
    {
        ChatWndParam param = new ChatWndParam();
        param.m_Channel = ChatChannel.DanceGroup;
        UIMgr.ShowUISync(UIFlag.ui_chat, param);
    }

    private void OnClickAddCount()
    {
        // More challenges can only be bought when none are left.
        if (DanceGroupFairyData.GetLeftChallege() > 0)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Fairy_AddCount_HaveRemained"));
        }
        else
        {
            DanceGroupFairyData.BuyChallengeTimes(QueryWhetherNeedCharge);
        }
    }

    private void OnClickAward()
    {
        // The award request is sent only while the last-rank reward is still unclaimed;
        // OnFairyReward clears the flag when the server confirms.
        if (DanceGroupFairyData.m_HasLastReward == true)
        {
            DanceGroupFairyData.SendAwardMsg();
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("FairyRank_NoReward"));
        }
    }

    private void OnClickStartFairy()
    {
        FinishGuide(FairyGuideStep.Challenge);

        // The stage panel is swapped for the lobby, and the lobby is set up before it is shown.
        m_FairyStage.gameObject.SetActive(false);
        m_FairyLobby.Init();
        m_FairyLobby.gameObject.SetActive(true);
    }

    private void OnClickCreateRoom()
    {
        // The flag is read before FinishGuide, because FinishGuide advances the guide step; the
        // saved value still tells the server whether this is the guide room.
        bool isGuide = DanceGroupFairyData.m_CurGuideStep == FairyGuideStep.CreateTeam;
        if (isGuide == true)
        {
            FinishGuide(FairyGuideStep.CreateTeam);
        }

        DanceGroupFairyData.SendCreateRoomMsg(isGuide);
    }

    private void OnClickRefreshLobby()
    {
        // Same as RequestLobby() with no argument: it reloads the last requested page.
        RequestLobby(m_RequestRoomUnit);
    }

    private void OnClickFindRoom()
    {
        // FindRoom is given as the confirm callback and receives the entered text.
        m_FairyInput.ShowInput(SystemTips.GetTipsContent("FairyLobby_FindRoomTitle"), 
                                SystemTips.GetTipsContent("FairyLobby_FindRoomContent"), 
                                SystemTips.GetTipsContent("FairyLobby_FindRoomDefault"), 
                                FindRoom);
    }

    private void OnClickCloseHelp()
    {
        m_FairyRankRule.gameObject.SetActive(false);
    }

    private void OnClickReturnCurLevel()
    {
        if (CSceneBehaviour.Current != null)
        {
            FairyOperation scence = CSceneBehaviour.Current.gameObject.GetComponent<FairyOperation>();

            if (scence != null)
            {
                scence.ReturnCurLevel();
            }
            else
            {
                Debug.LogError("DanceGroupFairyCtrl.OnClickReturnCurLevel scence can not be null");
            }

            ShowReturnCurLevel(false);
        }
        else
        {
            Debug.LogError("DanceGroupFairyCtrl.OnClickReturnCurLevel CSceneBehaviour.Current can not be null");
        }
    }

    private void FindRoom(string input)
    {
        uint roomId = 0;

        // Input such as "abc", "-5" or a number above 4294967295 fails to parse, and the input
        // panel stays open after the tip.
        bool parseSucess = UInt32.TryParse(input, out roomId);

        if (parseSucess)
        {
            DanceGroupFairyData.SendEnterRoom(roomId);
            // The input panel is closed only after a valid id has been sent.
            m_FairyInput.gameObject.SetActive(false);
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("FairyLobby_FindRoomNotNum"));
        }
    }

    /// <summary>
    /// ask user for charge
    /// </summary>
    private void AskForCharge()
    {
        // Recharge needs both the server function switch and the local charge setting to be on;
        // otherwise only the not-open tip is shown.
        if (PrideLor.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && PrideLor.Client.Data.Setting.SystemSetting.IsOpenCharge())
        {
            MainLogic.RequestRecharge();
        }
        else
        {
            string strNoChargeFunction = SystemTips.GetTipsContent("Recharge_RechargeNotOpen");
            TipsBoxMgr.ShowOKTipsBox(strNoChargeFunction);			
        }
    }

    #endregion
}
