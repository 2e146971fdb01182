/*
 * Handles the client's connection lifecycle, logout and exit, currency refreshes and room and
 * match network messages for MainLogic. Each handler takes a GameMsgBase, casts it to its concrete
 * message type, and writes the data into static stores such as RoomData, ThirdData or the main
 * player's RoleAttr. Longer transitions run as coroutines on MainCoroutine.mainCoroutine. A
 * dropped connection runs OnDisconnect, then OnDisconnOK, which clears UI and player data and then
 * hands ReconnectLogin to SwitchingControl. Role creation clears old state, syncs the new data,
 * starts _EnterTheWorld and sends a batch of initial data requests.
 */
using System;
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Login;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Skeleton;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.Scene;
using PrideLor.Client.Logic.Build;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.Itembag;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Network.Mall;
using PrideLor.Client.Network.Quest;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Lantern;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network.Room;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Network.MonthCard;
using PrideLor.Client.Network.Achievement;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Logic.Third;
using PrideLor.Client.Network.Guide;
using PrideLor.Client.Data.GuideData;
using PrideLor.Client.Logic.LiveTogether.DHL;
using PrideLor.Client.Network.SignIn;
using PrideLor.Client.Data.Others;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Logic.SignIn;
using PrideLor.Client.Logic.Version;
using PrideLor.Client.Logic.LiveTogether;
using PrideLor.Client.Network.SwitchLine;
using PrideLor.Client.Data;
using PrideLor.Client.Logic;
using PrideLor.Client.Network.HeartBeat;
using PrideLor.Client.Network.Chat;
using PrideLor.Client.Data.Setting;


public partial class MainLogic : NetMonoBehaviour
{
    //////////////////////////////////////////////////////////////////////////
	//可供客户端其他模块调用的
	//static
	public static void OnPressEsc()
	{
		// Only sends the logout message here. The exit prompt appears later, when LoginoutCallback
		// runs.
		PCommonLogic.SendLoginOutMessage(LoginoutCallback);
    }
    
    //静态的，防止切换场景后回调消失
    private static void LoginoutCallback()
    {
        // Looks up the tip text by the key "All_EscPressed". Choosing Yes runs OnEscYes, and
        // choosing No passes a null callback, so nothing else happens.
        string szMsg = SystemTips.GetTipsContent("All_EscPressed");
		GameExitControl.ShowYesNoBox(szMsg, OnEscYes, null);
    }

    private static void OnEscYes()
	{
		// UCWeb, I4399 and SY37 send the logout message again and then fall through to
		// Application.Quit. ALIBABA leaves through its own Android call, YYGAME adds nothing
		// before quitting, and any other platform just quits.
		if( PCommonLogic.PlatformID == Platform_Type.UCWeb )
		{
            PCommonLogic.SendLoginOutMessage( LoginoutCallback );
		}
		else if( PCommonLogic.PlatformID == Platform_Type.I4399 )
		{
            PCommonLogic.SendLoginOutMessage( LoginoutCallback );
		}
		else if (PCommonLogic.PlatformID == Platform_Type.ALIBABA)
		{
            PCommonLogic.SendLoginOutMessage(LoginoutCallback);
			// Uses Unity's usual way to reach the running Android activity,
			// UnityPlayer.currentActivity. The using blocks release the Java references once
			// "existGame" has been called.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("existGame");
				}
			}
			// Returns early so this platform never reaches Application.Quit, and the Java side
			// handles the exit.
			return ;
		}
		else if (PCommonLogic.PlatformID == Platform_Type.YYGAME)
		{
			// pass.
		}
		else if (PCommonLogic.PlatformID == Platform_Type.SY37)
		{
			PCommonLogic.SendLoginOutMessage(LoginoutCallback);
		}
		
		// Reached by every platform except ALIBABA, including YYGAME and any platform not listed.
		Application.Quit();
    }

    //////////////////////////////////////////////////////////////////////////

    //////////////////////////////////////////////////////////////////////////
    // 系统、通用
    private void OnDisconnect(GameMsgBase msg)
    {
        // Music, the guide, the guide arrow, the wait indicator and the dynamic fonts are torn
        // down first, whichever branch runs below.
        MediaPlayerMgr.StopMusic();
        
        ProcGuideControl.HideGuide();
        DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
        
        MsgWaitMgr.StopWaiting();

        UIFont.ClearDynamicFontImmediate();
        
        
        // There are three cases. After an application pause, the flag is reset and cleanup runs at
        // once with no prompt. During a player switch, cleanup also runs at once. Otherwise the
        // user must confirm a Yes box, whose callback is OnDisconnOK.
        if (CommonLogicData.ApplicationPause)
        {
            // The flag is cleared here so a later disconnect is not mistaken for one caused by a
            // pause.
            CommonLogicData.ApplicationPause = false;
            OnDisconnOK();
            return;
        }
        else if ( ThirdPlatformFlag.s_bSwitchPlayer || ThirdPlatformFlag.s_bTWSwitchPlayer )
        {
            OnDisconnOK();
        }
        else
        {
            string szMsg = SystemTips.GetTipsContent("All_Disconnect");
            GameExitControl.ShowYesBox(szMsg, OnDisconnOK);
        }
    }

    private void OnConnected(GameMsgBase msg)
    {
        // If the connect fails, the box gets a null callback and no retry starts. If it succeeds,
        // the login message follows at once.
        GAMEMSG_SYSTEM_connect mMsg = (GAMEMSG_SYSTEM_connect)msg;
        if (!mMsg.m_bSucceed)
        {
            string szMsg = SystemTips.GetTipsContent("All_ConnectFail");
            GameExitControl.ShowYesBox(szMsg, null);
        }
        else
        {
            NetworkMgr.SendLoginMessage();
        }
    }

    private void OnDisconnOK()
    {
        // Clears UI and all cached role and quest data before the reconnect login is queued, so
        // the next login starts from empty state.
        UIMgr.DestoryAllUI();
        
        QuestData.ClearQuestStaticBinData();
        DestroyExtraData();
        DestroyMainPlayerData();
        ChatData.ClearAdminCache();
        // The novice tutorial is stopped only when a current scene exists and has a
        // NoviceTeachScene component.
        if (CSceneBehaviour.Current != null)
        {
            NoviceTeachScene noviceScene = CSceneBehaviour.Current.GetComponent<NoviceTeachScene>();
            if (noviceScene != null)
            {
                noviceScene.StopNoviceTeach();
            }
        }

        // ReconnectLogin does not run now. It runs when SwitchingControl reports that its wait has
        // ended.
        SwitchingControl.AttachWaitEnd(ReconnectLogin);
    }

    private void OnMessageLogout(string rt)
    {
		// The rt argument is not used. The logout itself is put off until the switching wait ends.
		SwitchingControl.AttachWaitEnd( MessageLogoutListener );
    }

    private void MessageLogoutListener()
    {
        // Setting this flag makes the disconnect that follows the logout take the no-prompt branch
        // in OnDisconnect and go straight to OnDisconnOK.
        ThirdPlatformFlag.s_bSwitchPlayer = true;
        GameMsg_C2S_PlayerLogout msg = new GameMsg_C2S_PlayerLogout();//放在这，确保关闭socket连接，不必在服务器销毁
        NetworkMgr.SendMsg(msg);
    }

    private void OnCreateRole(GameMsgBase msg)
	{
		UnityEngine.Debug.Log("CreateRoleSuc step 1: receive server message.");
        // UI, extra data, player data and dynamic fonts are destroyed before _SyncExtraData, so
        // the new role's data never mixes with the old role's.
        UIMgr.DestoryAllUI();
        DestroyExtraData();
        DestroyMainPlayerData();
        UIFont.ClearDynamicFontImmediate();

        GameMsg_S2C_CreateRoleSuc roleMsg = (GameMsg_S2C_CreateRoleSuc)msg;

        _SyncExtraData(roleMsg);

        // 初始化第三方账服务器Id
        string[] accountIdServerId = roleMsg.m_strPayment.Split('_');
        // m_strPayment is split on '_'. For example, "abc_12" gives AccountId "abc" and ServerId
        // "12". Any parts after the second are ignored. With fewer than two parts, both fields
        // keep their earlier values.
        if (accountIdServerId.Length >= 2)
        {
            ThirdData.m_AccountId = accountIdServerId[0];          
            ThirdData.m_ServerId = accountIdServerId[1];
        }

        // Saves ThirdData.m_LastServerId, not the m_ServerId parsed just above.
        SaveLastServer(ThirdData.m_LastServerId);

        // 创建新角色、网络断开重连后获取基本数据后处理
        //////////////////////////////////////////////////////////////////////////
        MainCoroutine.mainCoroutine.StartCoroutine(_EnterTheWorld(roleMsg));

        // The initial data requests go out straight after the enter-world coroutine is started.
        // This method does not wait for that coroutine to finish.
        SendInitDataMsg();

        //调入新手提示数据,进入某个界面需要预加载
        ItemBagData.mItemBagNewItem.Load(CommonValue.ConfDir + "NewItem_" + ThirdData.m_AccountId);
    }

    // 发送初始化相关协议
    private void   SendInitDataMsg()
    {
        // 签到系统
        GameMsg_C2S_GetCheckInfo msgCheckInfo = new GameMsg_C2S_GetCheckInfo();
        // Each request below is only sent. No reply is read here, and they go out in the order
        // they are written.
        NetworkMgr.SendMsg(msgCheckInfo);

        // 可获取可不获取:活动按钮的小红点
        GameMsg_C2S_GetAllActivitiesInfo msgGetActivities = new GameMsg_C2S_GetAllActivitiesInfo();
        NetworkMgr.SendMsg(msgGetActivities);

        // 必需用最新数据:第一次活动任务，头上按钮显示红色叹号;可优化
        GameMsg_C2S_SendFresherQuest msgQuestFresh = new GameMsg_C2S_SendFresherQuest();
        NetworkMgr.SendMsg(msgQuestFresh);

        // 月卡
        GameMsg_C2S_RequestMonthCard msgMonthCard = new GameMsg_C2S_RequestMonthCard();
        NetworkMgr.SendMsg(msgMonthCard);

        // CD-KEY
        GameMsg_C2S_GetCDKeyInfo msgCDKey = new GameMsg_C2S_GetCDKeyInfo();
        NetworkMgr.SendMsg(msgCDKey);

        // 绑定激活信息
        GameMsg_C2S_GetBindActivationInfo msgActivation = new GameMsg_C2S_GetBindActivationInfo();
        NetworkMgr.SendMsg(msgActivation);

        // 长期充值活动数据
        GameMsg_C2S_GetLongActingRechargeInfo msgLongRecharge = new GameMsg_C2S_GetLongActingRechargeInfo();
        NetworkMgr.SendMsg(msgLongRecharge);

        // 体验卡数据
        GameMsg_C2S_ExperienceCardInfo msgexperienceCard = new GameMsg_C2S_ExperienceCardInfo();
        NetworkMgr.SendMsg(msgexperienceCard);

        // Requests the group dance chat history, the last of the nine initial requests.
        GameMsg_C2S_GroupDanceChatHistory msgGroup = new GameMsg_C2S_GroupDanceChatHistory();
        NetworkMgr.SendMsg(msgGroup);
    }

    // 保存最近玩过的服务器，用于记入进入大厅界面，界面调用isRecommend函数提示推荐此服务器的玩法
    private void SaveLastServer(int serverId)
    {
        // Only stores the ID in PlayerSetting. Nothing here checks that the ID is valid.
        PlayerSetting.LastServerID = serverId;
    }

	private void OnRequireRole( GameMsgBase bMsg )
    {
		// The server is asking for a new role to be created, so the loading screen is hidden.
		LoadingMgr.ShowLoading(false);
		
		GameMsg_S2C_RequireCreateRole Msg = ( GameMsg_S2C_RequireCreateRole )bMsg;

        // 同步LoadingAD
        SystemManager.SysMgr.m_LoadingAD = Msg.m_LoadingAD;
    }

    private void OnBeAskedFor(GameMsgBase msg)
    {
        GameMsg_S2C_MallMallBeAskedFor askedForMsg = (GameMsg_S2C_MallMallBeAskedFor)msg;
        // Requests from roles on the blacklist are dropped with no notice. Any other request is
        // queued as a ui_askforby message box, carrying the whole message and the requester's
        // name.
        bool isInBlackList = FriendData.IsInBlackList(askedForMsg.nAskForRoleID);
        if (!isInBlackList)
        {
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_askforby, askedForMsg, askedForMsg.strAskForRoleName);
        }
    }

    private void OnRefreshPt(GameMsgBase msg)
    {
        // A null message is ignored. If RoleAttr is null the update is dropped silently, and only
        // a missing main player is logged.
        if (msg == null)
        {
            return;
        }
        GameMsg_S2C_RefreshPt ptMsg = (GameMsg_S2C_RefreshPt)msg;
        if (ptMsg != null)
        {
            PlayerBase MePlayer = CommonLogicData.MainPlayer;
            if (MePlayer != null)
            {
                PlayerAttr mAtrr = MePlayer.RoleAttr;
                if (mAtrr != null)
                {
                    // Pt comes from nPt, and PtTotal comes from the message's m_nMCoinCount.
                    mAtrr.Pt = ptMsg.nPt;
                    mAtrr.PtTotal = ptMsg.m_nMCoinCount;
                }
            }
            else
            {
                Debug.LogError("MainLogic OnRefreshPt, NewPlayer can not be null.");
            }
        }
    }

    private void OnRefreshPtBind(GameMsgBase bMsg)
    {
        // Unlike the other refresh handlers, there is no null check on the message. A missing
        // player and a missing RoleAttr are each logged.
        GameMsg_S2C_RefreshPtBind msg = (GameMsg_S2C_RefreshPtBind)bMsg;
        
        PlayerBase MePlayer = CommonLogicData.MainPlayer;
        
        if(MePlayer != null)
        {
            PlayerAttr RoleAtrr = MePlayer.RoleAttr;

            if(RoleAtrr != null)
            {	
                RoleAtrr.PtBind = msg.nPtBind;
            }
            else
            {
                Debug.LogError("Refresh bind MB failed. PlayerAttr can not be null.");
            }
        }
        else
        {
            Debug.LogError("MainLogic OnRefreshPtBind, PlayerBase can not be null.");
        }
        
    }

    private void OnRefreshMoney(GameMsgBase msg)
    {
        // Same pattern as OnRefreshPt, but only Money is updated.
        if (msg == null)
        {
            return;
        }
        GameMsg_S2C_RefreshMoney pt = (GameMsg_S2C_RefreshMoney)msg;
        if (pt != null)
        {
            // 获取自己
            PlayerBase MePlayer = CommonLogicData.MainPlayer;
            if (MePlayer != null)
            {
                PlayerAttr mAtrr = MePlayer.RoleAttr;
                if (mAtrr != null)
                {
                    mAtrr.Money = pt.nMoney;
                }
            }
            else
            {
                Debug.LogError("MainLogic OnRefreshMoney, PlayerBase can not be null.");
            }
        }
    }

    private void OnRefreshChange(GameMsgBase msg)
    {
        // Same pattern again, writing only the Change value.
        if (msg == null)
        {
            return;
        }
        GameMsg_S2C_RefreshChange pt = (GameMsg_S2C_RefreshChange)msg;
        if (pt != null)
        {
            PlayerBase MePlayer = CommonLogicData.MainPlayer;
            if (MePlayer != null)
            {
                PlayerAttr mAtrr = MePlayer.RoleAttr;
                if (mAtrr != null)
                {
                    mAtrr.Change = pt.nChange;
                }
            }
            else
            {
                Debug.LogError("MainLogic OnRefreshChange, NewPlayer can not be null.");
            }
        }
    }
    
    private void OnCreateRoom(GameMsgBase msg)
    {
        GameMsg_S2C_CreateRoomSuc roomMsg = (GameMsg_S2C_CreateRoomSuc)msg;
        // The room is stored in RoomData before SwitchToRoom starts, so the coroutine reads the
        // new room.
        RoomData.Serialize(roomMsg.m_RoomInfo);
        // Only the room's host broadcasts on the "QuestFunction" channel.
        if (roomMsg.m_RoomInfo.m_bIsHost)
        {
            Messenger<uint>.Broadcast("QuestFunction", 11u);
        }
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToRoom());

    }

    private void OnEnterLiveLobbyRes(GameMsgBase msg)
    {
        // Only updates the default male and female clothing kept in RoomData.
        GameMsg_S2C_EnterLiveLobbyRes roomMsg = msg as GameMsg_S2C_EnterLiveLobbyRes;
        RoomData.UpdateDefaultCloth(roomMsg.m_MaleDefaultCloth, roomMsg.m_FemaleDefaultCloth);
    }

    private void OnCreateLiveRoomSuc(GameMsgBase msg)
    {
        GameMsg_S2C_CreateLiveRoomSuc roomMsg = (GameMsg_S2C_CreateLiveRoomSuc)msg;
        // Stores the live room first, then starts the switch into it.
        RoomData.SerializeLiveRoom(roomMsg.m_RoomInfo);
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToLiveRoom());
    }

    private void OnAutoMatch(GameMsgBase msg)
    {
        GameMsg_S2C_PrepareMatch prepareMatchMsg = (GameMsg_S2C_PrepareMatch)msg;

        RoomData.Serialize(prepareMatchMsg.m_RoomInfo);
        // Unlike OnPrepareRoom, this passes true as the first argument and 0 as the countdown. The
        // scene, music, mode, level, check key and stage all come from the match message.
        RoomData.PrepareRoom(true, prepareMatchMsg.m_nPlayScene, prepareMatchMsg.m_nPlayMusic, (SongMode)prepareMatchMsg.m_nPlayMode, (SongLevel)prepareMatchMsg.m_nPlayLevel, prepareMatchMsg.m_strCheckKey, prepareMatchMsg.m_szStage, 0);
                
        MainCoroutine.mainCoroutine.StartCoroutine(LobbyUI_Ctrl.lobbycontrol.LobbyToMatch(prepareMatchMsg.m_szStage));
    }

    private void OnQuitRoom(GameMsgBase msg)
    {
        GameMsg_S2C_QuitRoomSuc quitMsg = (GameMsg_S2C_QuitRoomSuc)msg;
        // The quit type, the destination and any kicked role ID are cast to enums and passed to
        // QuitFromRoom. After that coroutine starts, the VIP enter-room effect is unloaded.
        MainCoroutine.mainCoroutine.StartCoroutine(QuitFromRoom((RoomQuitType)quitMsg.m_nQuitType, (RoomQuitTo)quitMsg.m_nQuitTo, quitMsg.m_nRoleIDKicked));
        PlayerBase mePlayer = CommonLogicData.MainPlayer;
        if (mePlayer != null)
        {
            mePlayer.UnloadVIPEnterRoomEffect();
        }
        else
        {
            Debug.LogError("MainLogic OnQuitRoom, PlayerBase can not be null.");
        }
    }

    public void OnPlayerDownLoadProgress(GameMsgBase msg)
    {
        GameMsg_S2C_PlayerDownloading playerDownLoadingMsg = (GameMsg_S2C_PlayerDownloading)msg;
        // Stores one player's download progress. Once every player has finished, the move to the
        // match starts.
        RoomData.SetPlayerDownLoadProgress(playerDownLoadingMsg.m_nRoleID, playerDownLoadingMsg.m_nProgress);
        // HasInMatch stops a second RoomToMatch from starting if another progress message arrives
        // after the match has begun.
        if (RoomData.CheckIsAllDownLoadFinish() && (!RoomData.HasInMatch))
        {
            // Requests progress message 5, then moves from the room to the match with the stage
            // and countdown already held in RoomData.
            LoadingMgr.RequestProgressMsg(5);
            MainCoroutine.mainCoroutine.StartCoroutine(RoomToMatch(RoomData.byteStage, RoomData.nCountDown));
        }
    }

    private void OnPrepareRoom(GameMsgBase msg)
    {
        GameMsg_S2C_PrepareRoom roomMsg = (GameMsg_S2C_PrepareRoom)msg;
        // Stores the chosen scene, music, mode, level, check key, stage and the server's countdown
        // before PrepareRoomToMatch counts down.
        RoomData.PrepareRoom(false, roomMsg.m_nScene, roomMsg.m_nMusic, (SongMode)roomMsg.m_nMode, (SongLevel)roomMsg.m_nLevel, roomMsg.m_strCheckKey, roomMsg.m_szStage, roomMsg.m_CountDownTime);
        MainCoroutine.mainCoroutine.StartCoroutine(PrepareRoomToMatch(roomMsg.m_CountDownTime)); 
    }

    private void OnStartRoom(GameMsgBase msg)
    {
        // Every dancer is marked as started before RoomStart runs.
        RoomData.SyncState(RoleRoomType.Dancer, RoleRoomState.Start);
        RoomData.RoomStart();
    }

    private void OnEndRoom(GameMsgBase msg)
    {
        GameMsg_S2C_EndRoomSuc roomMsg = (GameMsg_S2C_EndRoomSuc)msg;
        // Dancer state, per-dancer results, team marks and heartbeat marks are all stored first,
        // so RoomEnd runs only after every result is in place.
        RoomData.SyncState(RoleRoomType.Dancer, RoleRoomState.End);
        RoomData.SyncMark(RoleRoomType.Dancer, roomMsg.m_szDancerPlace, roomMsg.m_szDancerGrade, roomMsg.m_szDancerMark, roomMsg.m_szDancerExp, roomMsg.m_szDancerPerfect, roomMsg.m_szDancerCool, roomMsg.m_szDancerGood, roomMsg.m_szDancerBad, roomMsg.m_szDancerMiss, roomMsg.m_szDancerSpecial);
        RoomData.SyncTeamMark(roomMsg.m_szDanceTeamMark);
        RoomData.SyncHeartBeatMark(roomMsg.m_HeartBeatMarkInfo);
        RoomData.RoomEnd();
    }



    private void OnEnterPlayer(GameMsgBase msg)
    {
        GameMsg_S2C_EnterPlayer roomMsg = (GameMsg_S2C_EnterPlayer)msg;
        // Adds the new player's info to the room.
        RoomData.EnterPlayer(roomMsg.m_PlayerInfo);
    }

    private void OnQuitPlayer(GameMsgBase msg)
    {
        GameMsg_S2C_QuitPlayer roomMsg = (GameMsg_S2C_QuitPlayer)msg;
        // Removes the player at the given type and position.
        RoomData.QuitPlayer((RoleRoomType)roomMsg.m_nRoleRoomType, roomMsg.m_nRoleRoomPos);
        // Only changes the host when the message names a host type other than NoType.
        if (roomMsg.m_nHostRoomType != (byte)RoleRoomType.NoType)
        {
            RoomData.ReassignHost((RoleRoomType)roomMsg.m_nHostRoomType, roomMsg.m_nHostRoomPos, (RoleRoomState)roomMsg.m_nHostRoomState, roomMsg.m_strRoomPwd);
        }
        // Before the match starts, the download-complete check runs again with a fresh, default
        // message. Without it, a room whose last unfinished player has left would never start the
        // match.
        if (!RoomData.HasInMatch)
        {
            GameMsg_S2C_PlayerDownloading playerDownLoadingMsg = new GameMsg_S2C_PlayerDownloading();
            OnPlayerDownLoadProgress(playerDownLoadingMsg);
        }
        
    }

    private void OnQuitMany(GameMsgBase msg)
    {
        GameMsg_S2C_QuitMany roomMsg = (GameMsg_S2C_QuitMany)msg;
        // Every listed position is removed under the one role room type in the message.
        for (int i = 0; i < roomMsg.m_lstRoleRoomPos.Count; i++)
        {
            RoomData.QuitPlayer((RoleRoomType)roomMsg.m_nRoleRoomType, roomMsg.m_lstRoleRoomPos[i]);
        }
        if (roomMsg.m_nHostRoomType != (byte)RoleRoomType.NoType)
        {
            RoomData.ReassignHost((RoleRoomType)roomMsg.m_nHostRoomType, roomMsg.m_nHostRoomPos, (RoleRoomState)roomMsg.m_nHostRoomState, roomMsg.m_strRoomPwd);
        }
        // As in OnQuitPlayer, the download check runs again after the removals so the remaining
        // players can still start the match.
        if (!RoomData.HasInMatch)
        {
            GameMsg_S2C_PlayerDownloading playerDownLoadingMsg = new GameMsg_S2C_PlayerDownloading();
            OnPlayerDownLoadProgress(playerDownLoadingMsg);
        }
    }

    private void OnChangeRoomInfo(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoomInfoSuc roomMsg = (GameMsg_S2C_ChangeRoomInfoSuc)msg;
        // Replaces the room name, password and password flag together.
        RoomData.ChangeInfo(roomMsg.m_strRoomName, roomMsg.m_strRoomPwd, roomMsg.m_bHasPwd);
    }

    private void OnChangeMusicInfo(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeMusicInfoSuc musicMsg = (GameMsg_S2C_ChangeMusicInfoSuc)msg;
        // The mode and level bytes are cast to SongMode and SongLevel before being stored.
        RoomData.ChangeChoosedMusic(musicMsg.m_nScene, musicMsg.m_nMusic, (SongMode)musicMsg.m_nMode, (SongLevel)musicMsg.m_nLevel);
    }

    private void OnChangeRoleType(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoleRoomTypeSuc roleMsg = (GameMsg_S2C_ChangeRoleRoomTypeSuc)msg;
        // Moves a role from its source type and position to the destination slot, also setting its
        // state and team colour.
        RoomData.ChangeType((RoleRoomType)roleMsg.m_nSrcRoleRoomType, roleMsg.m_nSrcRoleRoomPos, (RoleRoomType)roleMsg.m_nDesRoleRoomType, roleMsg.m_nDesRoleRoomPos, (RoleRoomState)roleMsg.m_nRoleRoomState, (RoomTeamColor)roleMsg.m_nRoleTeamColor);
    }

    private void OnChangeRoleState(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoleRoomStateSuc roleMsg = (GameMsg_S2C_ChangeRoleRoomStateSuc)msg;
        // Updates the state of one role at the given type and position.
        RoomData.ChangeState((RoleRoomType)roleMsg.m_nRoleRoomType, roleMsg.m_nRoleRoomPos, (RoleRoomState)roleMsg.m_nRoleRoomState);
    }

    private void OnChangeRoomPosState(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoomPosStateSuc roleMsg = (GameMsg_S2C_ChangeRoomPosStateSuc)msg;
        // Updates the state of one position, whether or not a role is in it.
        RoomData.ChangeRoomPosState((RoleRoomType)roleMsg.m_nRoleRoomType, roleMsg.m_nRoleRoomPos, (RoomPosState)roleMsg.m_nRoomPosState);
    }

    private void OnSetHostSuc(GameMsgBase msg)
    {
        GameMsg_S2C_PromoteRoomOwnerSuc hostMsg = (GameMsg_S2C_PromoteRoomOwnerSuc)msg;
        // The host only changes when both the new and old host types are set. The new host is
        // assigned before the old host is demoted.
        if (hostMsg.m_nNewHostType != (byte)RoleRoomType.NoType && hostMsg.m_nOldHostType != (byte)RoleRoomType.NoType)
        {
            RoomData.ReassignHost((RoleRoomType)hostMsg.m_nNewHostType, hostMsg.m_nNewHostPos, (RoleRoomState)hostMsg.m_nNewHostState, hostMsg.m_strRoomPwd);
            RoomData.DismissOldHost((RoleRoomType)hostMsg.m_nOldHostType, hostMsg.m_nOldHostPos, (RoleRoomState)hostMsg.m_nOldHostState);
        }
    }

    private void OnGetSwitchLineRes(GameMsgBase pMsgBase)
    {
        GameMsg_S2C_SwitchLineRes In = (GameMsg_S2C_SwitchLineRes)pMsgBase;
        // A null message or a result of 0 shows nothing. Codes 1 and 2 each show their own tip.
        if (In != null && In.m_Res != 0)
        {
            if (In.m_Res == 1)
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SwitchLine_NoExist"), null);
            }
            else if (In.m_Res == 2)
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SwitchLine_Full"), null);
            }
            else if (In.m_Res == 3)
            {
                // For code 3, a New package offers a download with a yes/no box, passing an empty
                // string and PackageSize as the tip's arguments. Any other package type just shows
                // a notice.
                if (CommonValue.s_PackageType == Package_Type.New)
                {
                    TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("UpdateResource_NewToNormal", new string[] { string.Empty, CommonValue.PackageSize }), OnSwitchLineCallback, null);
                }
                else
                {
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("UpdateResource_NormalToNew"), null);
                }
            }
            else
            {
                // Any result code other than 0 to 3 shows the generic switch-line error tip.
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SwitchLine_Error"), null);
            }
        }
    }

    private void OnSwitchLineCallback()
    {
        // Runs only when the player says Yes to the code 3 download prompt.
        PAutoUpdateLogic.DownloadPackage();
    }

    private void OnSwitchRoomTeamModeSuc(GameMsgBase msg)
    {
        GameMsg_S2C_SwitchRoomTeamModeSuc switchRoomTeamModeSuc = msg as GameMsg_S2C_SwitchRoomTeamModeSuc;
        // The team type byte is cast straight to RoomDanceMode.
        RoomData.SetDanceMode((RoomDanceMode)switchRoomTeamModeSuc.m_TeamType);
    }

    private void OnJoinRoomTeamSuc(GameMsgBase msg)
    {
        GameMsg_S2C_JoinRoomTeamSuc joinRoomTeamSuc = msg as GameMsg_S2C_JoinRoomTeamSuc;
        // This reply is about the local player, so RoomData.Me's role ID is used in place of an ID
        // from the message.
        RoomData.SetRoomPlayerTeamInfo(RoomData.Me.RoleID, (RoomTeamColor)joinRoomTeamSuc.m_TeamType);
    }

    private void OnUpdateRoleRoomTeamInfo(GameMsgBase msg)
    {
        GameMsg_S2C_UpdateRoleRoomTeamInfo updateRoleRoomTeamInfo = msg as GameMsg_S2C_UpdateRoleRoomTeamInfo;
        // Updates only the one role named in the message.
        RoomData.SetRoomPlayerTeamInfo(updateRoleRoomTeamInfo.m_RoleTeamInfo.m_nRoleID, (RoomTeamColor)updateRoleRoomTeamInfo.m_RoleTeamInfo.m_eRoomTeamColor);
    }

    private void OnUpdateWholeRoomTeamInfo(GameMsgBase msg)
    {
        GameMsg_S2C_UpdateWholeRoomTeamInfo updateWholeRoomTeamInfo = msg as GameMsg_S2C_UpdateWholeRoomTeamInfo;
        // The dance mode is set before the full team list is applied.
        RoomData.SetDanceMode((RoomDanceMode)updateWholeRoomTeamInfo.m_RoomDanceMode);
        RoomData.UpdateWholeRoomTeamInfo(updateWholeRoomTeamInfo.m_ListRoleRoomTeamInfo);
    }

    private void OnHeartBeatRequest(GameMsgBase msg)
    {
        // Each heartbeat request gets an immediate, empty response.
        GameMsg_HeartBeatResponse response = new GameMsg_HeartBeatResponse();
        NetworkMgr.SendMsg(response);
    }
    
}
