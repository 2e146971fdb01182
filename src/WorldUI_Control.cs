using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using System.Text;
using System.Text.RegularExpressions;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.MediaPlayer;
using Logic = PrideLor.Client.Logic;
using Network = PrideLor.Client.Network;
using Common = PrideLor.Client.Common;
using Data = PrideLor.Client.Data;
using Guide = PrideLor.Client.Logic.Guide;
using Third = PrideLor.Client.Logic.Third;

/// <summary>
/// 世界场景主界面的控制
/// </summary>
public class WorldUI_Control : UIWnd
{
	#region 公有变量
	[SerializeField]
	private UILabel m_CurrentLine;
	
	[SerializeField]
	private UILabel m_RemainTime;

	[SerializeField]
	private UILabel m_RechangeLabel;

	//第三方按钮 在某个平台隐藏
	[SerializeField]
	private UIImageButton m_ThirdBtn;
	
	//玩家未达到领取标准状态的按钮
	[SerializeField]
	private UIImageButton m_OnLineNotYet;

	//玩家已达到领取标准状态的按钮
	[SerializeField]
	private UIImageButton m_OnLineTimeUp;

	[SerializeField]
	private UISprite m_DoubleExpIcon;

	[SerializeField]
	private UIImageButton m_RechargeBtn;
	
	[SerializeField]
	private GameObject m_HandBookBtn;

    [SerializeField]
    private GameObject m_PuzzleObject;

	[SerializeField]
	private ParticleSystem m_PuzzlePar;

	[SerializeField]
	private Transform m_MediaPlayerDock;
	
	[SerializeField]
	// 聊天内容的大窗口
	private ChatUI_HSCtrl chatUI_HSCtrl;

	[SerializeField]
	private Transform m_MsgBoxDock;

	[SerializeField]
	private Transform m_DivorceNoticeDock;

	//在某些平台上显示
	[SerializeField]
	private GameObject m_BtnLuckDraw;

	//第三方按钮 在某个平台显示
	[SerializeField]
	private GameObject m_AdultBtn;

	//添加相机的引用
	[SerializeField]
	private Camera m_MainCamera;

	[SerializeField]
	private GameObject m_Recompenstate;

	[SerializeField]
	private TimeEggBtn_Ctrl m_TimeEggCtrl;

	[SerializeField]
	private UIImageButton m_BtnEnterLBS;
	
	[SerializeField]
	private GameObject m_SwitchPlayer;

	[SerializeField]
	private GameObject m_WelfareButton;

	[SerializeField]
	private UISprite m_FeedBack;

	[SerializeField]
	private SwingAnimation_Control m_WelfareAniCtrl;
	
	[SerializeField]
	private SwingAnimation_Control m_ActivityAniCtrl;

	[SerializeField]
	private Transform m_NewGuideSettingDock;

	[SerializeField]
	private Transform m_NewGuideSignInDock;

	[SerializeField]
	private Transform m_NewGuideSignInDockTL;

    [SerializeField]
    private Transform m_NewGuideSignInDockBR;

	[SerializeField]
	private Transform m_NewGuideFresherRewardDock;

    [SerializeField]
    private Transform m_NewGuideFresherRewardDockTL;

    [SerializeField]
    private Transform m_NewGuideFresherRewardDockBR;

	[SerializeField]
	private Transform m_NewGuideIconBoxDock;
	
	[SerializeField]
	private PlayMakerFSM m_IconBoxPlayerMaker;

	[SerializeField]
	private PlayMakerFSM m_MainIconsPlayMaker;

	[SerializeField]
	private GameObject m_objIconBoxGroup;

	[SerializeField]
	private UILabel m_txtIconBoxCount;

	[SerializeField]
	private UIButton m_BtnWorld;

	[SerializeField]
	private GameObject m_BtnCallGoddess;

	[SerializeField]
	private WorldUI_ShortCut m_ShortCutArea;

	/// <summary>
	/// 是否需要隐藏新手引导
	/// </summary>
	private bool m_bNeedHideGuide = false;

	#endregion
	
	#region 界面初始化时直接调用的方法 如果是静态界面 这两个函数调用之间可以打开或关闭窗体之类的东西
	
	#region 重载函数
	
	public override void OnShowWnd(WndData wndData)
	{

		m_bNeedHideGuide = false;
		MediaPlayerMgr.AttachMedia( m_MediaPlayerDock );
		MsgBoxUI_BoxCtrl.AttachMsgBox( m_MsgBoxDock );
		DynamicPrefabMgr.Instance.DivorceNotice.AttachDivorceNotice( m_DivorceNoticeDock );

		ShowScreenChatWindow();
		
		SetThirdBtn();
		
		SetHandBookBtn();
		
		SetRechargeBtn();

		EnterZone();

		SetOnlineState();

		SetDoubleExpState();

        SetPuzzleBtn();

		SetRecompenstate();

		HideForIOSReview();
		
		HideBtn();

		SetAdultBtn();

		SetTimeEgg();

		WelfareEffect();
		ActivityEffect();
		
		m_ShortCutArea.InitShortCut();
		CallZoneChange();
		SetCallGoddessBtn();
		HideBtn();
		HideForIOSReview();

		
		
		Third.ThirdData.m_AdultCallBk+= SetAdultBtn;
		Common.Messengers.Messenger<bool>.AddListener( "Feedback" , ShowFeedbackMark);

		m_FeedBack.gameObject.SetActive(Logic.GameSetting.GameSettingData.IsShowFeedback );

		Common.Messengers.Messenger.AddListener("WORLD_ZONE_CHANGE", CallZoneChange );

		//听取倒计时内 走完倒记时的消息
		Common.Messengers.Messenger.AddListener("TIMEEGG_TIMEOVER",CallTimeEgg_TimeOver);

		MathIconBoxMsgCount();

		Common.Messengers.Messenger.AddListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);
		Common.Messengers.Messenger.AddListener("NewGuide_FresherRewardClose", ShowNewGuideArrow );

		UICoroutine.uiCoroutine.StartCoroutine(InitToShow());

		m_WelfareButton.gameObject.SetActive( !Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.HideForIos ) );
	}
	
	public override void OnHideWnd()
	{
		MediaPlayerMgr.DettachMedia();
		MsgBoxUI_BoxCtrl.DettachMsgBox();
		DynamicPrefabMgr.Instance.DivorceNotice.DettachDivorceNotice();

		//发送玩家退出世界的消息
		if (PCommonLogic.PlatformID != Platform_Type.WL91)
		{
			PCommonLogic.SendExitWorldMessage();
		}
		
		Third.ThirdData.m_AdultCallBk -= SetAdultBtn;

		HideNewGuideArrow();

		Common.Messengers.Messenger<bool>.RemoveListener("Feedback", ShowFeedbackMark);
		Common.Messengers.Messenger.RemoveListener("NewGuide_ShowGuideArrow", ShowNewGuideArrow);

		Common.Messengers.Messenger.RemoveListener("WORLD_ZONE_CHANGE", CallZoneChange );
		//听取倒计时内 走完倒记时的消息
		Common.Messengers.Messenger.RemoveListener("TIMEEGG_TIMEOVER",CallTimeEgg_TimeOver);
		Common.Messengers.Messenger.RemoveListener("NewGuide_FresherRewardClose", ShowNewGuideArrow );
		base.OnHideWnd();
	}
	#endregion
	
	#region 一些初始化数据的方法
	void Start()
	{
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineRewardSuc);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_UpdateOnlineRewardInfo, OnUpdateOnlineTimeRewardInfo);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_UpdateExtraExpActivityState, OnUpdateExtraExpIcon);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_FinishedFirstPayment, OnGetFirstReChargeGift);

        NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_SyncPuzzleData, ShowPuzzleBtn);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_SyncRecompenstateData, ShowRecompenState);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetRecompenstateSuc, ShowRecompenState);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetRecompenstateFail, OnGetRecompenstateFail);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_SyncRoleTimeEggInfo, OnSyncRoleTimeEggInfo);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_FirstPaymentStateChange,OnFirstPaymentStateChange);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_NearbyPlayers, OnGetNearbyPlayers);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetLongActingRechargeSucess,OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_BindInvitationCodeSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_DredgeMonthCardSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_RenewMonthCardSuc, OnRefreshWelfare);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetCumulativeSpendRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_UpdateCumulativeActivityState, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_UpdateCumulativeSpendNum, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_ItemAwardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_RefreshItem, OnRefreshActEffect);

		NetObserver.AddNetMsgProcessor(Network.GameMsgType.MSG_S2C_GetRoleInfo, OnGetOtherPlayerInfo);

	}
	#endregion
	#endregion
	#region UPDATE
	void Update()
	{
		if (Time.frameCount % 15 == 0 )
		{
			SetRemaindTime(Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain);
		}
	}
	#endregion 
	#region 界面打开之后调用的方法
	#region 开始游戏直接显示的界面
	/// <summary>
	/// 初始化界面显示的东西
	/// </summary>
	IEnumerator InitToShow()
	{
		if( Logic.CommonLogicData.MainPlayer != null )
		{
			Logic.SwitchLine.SwitchLineData.SetCurrentLine( Logic.CommonLogicData.MainPlayer.RoleAttr.CurLineID, Logic.CommonLogicData.MainPlayer.RoleAttr.CurLineName,
			                              Logic.CommonLogicData.MainPlayer.RoleAttr.EnableAudition  );
			m_CurrentLine.text = Logic.CommonLogicData.MainPlayer.RoleAttr.CurLineName;

			if ( MainLogic.FirstEnterWorld )
			{

					if ( CSceneBehaviour.Current != null )
					{
						WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
						if( worldScene != null )
						{
							m_bNeedHideGuide = true;
							UIMgr.HideUI(UIID);
							if ( (int)Third.ThirdData.CurUserType == (int)LoginType.UCSDK )
							{
								if ( PCommonLogic.PlatformID == Platform_Type.DDL || PCommonLogic.PlatformID == Platform_Type.IOS )
								{
									VisitorData visitorData = new VisitorData();
									visitorData.firstEnterOpenUI = FirstEnterOpenUI;
									visitorData.tipsType = VisitorTipsType.LoginSuc;
									UIFlag gotoFlag = UIFlag.ui_vistiortips;
									IEnumerator itor = UIMgr.ShowUIAsync( gotoFlag, visitorData );
									while( itor.MoveNext() )
									{
										yield return null;
									}
								}
							}
							else
							{
								IEnumerator itor = FirstEnterOpenUI();
								while( itor.MoveNext() )
								{
									yield return null;
								}
							}
						}
					}
	
			}
			else
			{
					WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
					if( worldScene != null )
					{
						Network.Activity.ExchangeSealInfo exchangeSealInfo = Logic.Activity.AllActivityData.m_ExchangeSealInfo;
						if( exchangeSealInfo.mListRewardElem.Count > 0 )
						{
							m_bNeedHideGuide = true; 
							UIFlag gotoFlag = UIFlag.ui_exchangeseal;
							IEnumerator itor = UIMgr.ShowUIAsync( gotoFlag );
							while( itor.MoveNext() )
							{
								yield return null;
							}
						}
					}else
					{
						PFeedbackLogic.SendFeedBackInfo();
					}

			}
			MainLogic.FirstEnterWorld = false;
		}

		PCommonLogic.SendEnterWorldMessage();

		if( !m_bNeedHideGuide )
		{
			ShowNewGuideArrow();
		}

		ReadyShow = true;
	}
	//自动打开签到等第一次进入世界需要打开的活动
	public IEnumerator FirstEnterOpenUI()
	{
		WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
		if( worldScene != null )
		{
			UIFlag gotoFlag = UIFlag.ui_activity;
			if( Logic.Signin.SigninData.NeedToSign() && !Guide.NewGuideData.m_GuideBlocking )
			{
				gotoFlag = UIFlag.ui_signin;
			}
			IEnumerator itor = worldScene.InBuilding( gotoFlag );
			while( itor.MoveNext() )
			{
				yield return null;
			}
		}
	}
	
	/// <summary>
	/// 设置第三方按钮
	/// 在这里分配对应的平台按钮显示 没有对应按钮的平台就隐藏该按钮
	/// </summary>
	private void SetThirdBtn()
	{
		bool havePlatformBtn = false;
		string spriteName = string.Empty;
		
		if(  PCommonLogic.PlatformID == Platform_Type.BAIDU )
		{
		}
		else if( PCommonLogic.PlatformID == Platform_Type.MIUI || PCommonLogic.PlatformID == Platform_Type.DownJoy
		        || PCommonLogic.PlatformID == Platform_Type.PPHelp || PCommonLogic.PlatformID == Platform_Type.IIAPPLE
		        || PCommonLogic.PlatformID == Platform_Type.ANZHI  || PCommonLogic.PlatformID == Platform_Type.TONGBUTUI
		        || PCommonLogic.PlatformID == Platform_Type.VIVO   || PCommonLogic.PlatformID == Platform_Type.KUAIYONG
		        || PCommonLogic.PlatformID == Platform_Type.MUMAYI || PCommonLogic.PlatformID == Platform_Type.AISI )
		{
		}
		
		if( havePlatformBtn )
		{
			m_ThirdBtn.gameObject.SetActive(true);
			m_ThirdBtn.target.spriteName = spriteName;
			m_ThirdBtn.target.transform.localScale = GlobalFunc.SpriteScale( m_ThirdBtn.target.atlas, m_ThirdBtn.target.spriteName );
			m_ThirdBtn.normalSprite = spriteName;
			m_ThirdBtn.hoverSprite = spriteName;
			m_ThirdBtn.pressedSprite = spriteName;
		}
		else
		{
			m_ThirdBtn.gameObject.SetActive(false);
		}
	}

	private void SetHandBookBtn()
	{
		bool b_Show = Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Handbook);
		m_HandBookBtn.gameObject.SetActive( b_Show );
	}


	private void SetRechargeBtn()
	{
		if( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Recharge) && Data.Setting.SystemSetting.IsOpenCharge())
		{
			m_RechargeBtn.gameObject.SetActive( true );
			string spriteName = string.Empty;
			if( Network.SystemSetting.SystemManager.SysMgr.m_FirstRechargeOpen && !Logic.CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge )
			{
				spriteName = "shouchong_1";
				m_RechangeLabel.text = Data.Tips.SystemTips.GetTipsContent( "Recharge_shouchong");
			}
			else
			{
				spriteName = "chongzhi_1";
				m_RechangeLabel.text = Data.Tips.SystemTips.GetTipsContent( "Recharge_chongzhi");
			}
			m_RechangeLabel.gameObject.SetActive( true );
			m_RechargeBtn.target.spriteName = spriteName;
			m_RechargeBtn.normalSprite = spriteName;
			m_RechargeBtn.hoverSprite = spriteName;
			m_RechargeBtn.pressedSprite = spriteName;
			m_RechargeBtn.target.transform.localScale = GlobalFunc.SpriteScale( m_RechargeBtn.target.atlas, m_RechargeBtn.target.spriteName );
		}
		else
		{
			m_RechargeBtn.gameObject.SetActive( false );
			m_RechangeLabel.gameObject.SetActive( false );
		}
	}

	private void SetDoubleExpState()
	{
		m_DoubleExpIcon.gameObject.SetActive( Logic.Activity.ExtraExpData.m_ExtraExpOpen );
	}

	private void SetOnlineState()
	{
		//这个活动是否开启
		if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_ActivityOpen )
		{
			//如果玩家的活动计时器是0 就是活动未开始 这种情况就隐藏所有的按钮
			if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_CurIndex == 0 )
			{
				m_OnLineNotYet.gameObject.SetActive( false );
				m_OnLineTimeUp.gameObject.SetActive( false );
			}
			else
			{
				//如果当前的活动计时器不是0 就先显示倒计时 是否可领取由倒计时的检查决定
				m_OnLineNotYet.gameObject.SetActive( true );
				m_OnLineTimeUp.gameObject.SetActive( false );
			}
			ActivityEffect();
		}
		else
		{
			m_OnLineNotYet.gameObject.SetActive( false );
			m_OnLineTimeUp.gameObject.SetActive( false );
		}
		
	}

	private void SetRemaindTime( float times )
	{
		if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_CurIndex > 0)
		{
			//倒计时在走
			if( !Logic.Activity.AllActivityData.m_OnLineTimeInfo.CanGetReward() )
			{
				m_OnLineNotYet.gameObject.SetActive( true );
				m_OnLineTimeUp.gameObject.SetActive( false );
				GameTime tt = new GameTime(times);
				m_RemainTime.text = (tt.Hour + tt.Day * 24).ToString("D2") + ":"+ tt.Minute.ToString("D2") + ":" + tt.Second.ToString("D2");
			}
			//倒计时走完了 显示可领取的按钮
			else
			{
				if( m_OnLineNotYet.gameObject.activeSelf )
				{
					m_OnLineNotYet.gameObject.SetActive( false );
				}
				
				if ( !m_OnLineTimeUp.gameObject.activeSelf )
				{
					m_OnLineTimeUp.gameObject.SetActive( true );
				}
				ActivityEffect();
			}
		}
		
	}

	private void SetPuzzleBtn()
	{

		if ( Logic.Puzzle.PuzzleData.m_PuzzleOpen )
		{
			m_PuzzleObject.gameObject.SetActive( true );

			bool bFinish = false;
			
			for( int i = 0 ; i < Logic.Puzzle.PuzzleData.m_PuzzleList.Count ; i++ )
			{
				uint nNormalItemCount = Logic.CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount( Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_NormalItem.m_nItemID );
				uint nSpecialItemCount = Logic.CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount( Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nItemID );
				
				if( Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_CompleteTime <= 0 )
				{
					if( nNormalItemCount >= Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_NormalItem.m_nCount || 
					   nSpecialItemCount >= Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount &&
					   ( Logic.Puzzle.PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount > 0  ) ) 
					{
						bFinish = true;
						break;
					}
				}
			}
			m_PuzzlePar.gameObject.SetActive( bFinish );
		}
		else
		{
			m_PuzzleObject.gameObject.SetActive( false );
		}
		MathIconBoxMsgCount();
	}

	private void EnterZone()
	{
		Network.Player.GameMsg_C2S_EnterZone zone = new Network.Player.GameMsg_C2S_EnterZone();
		zone.m_nLocation = 0;
		Network.NetworkMgr.SendMsg(zone);
	}
	
	#endregion
	
	/// <summary>
	/// 聊天窗口的内容写入
	/// </summary>
	void ShowScreenChatWindow()
	{
		if( chatUI_HSCtrl != null )
		{
			chatUI_HSCtrl.smallChatRecord.RefreshSmallWindowList();
			chatUI_HSCtrl.hornChatRecord.RefreshHornWindowList();
		}
	}
	#region 通用的点击方法
	/// <summary>
	/// 选择线路的方法
	/// </summary>
	void OnClickSwitchLineBtn() 
	{
		UIMgr.ShowUISync( UIFlag.ui_switchline );
	}

	void OnClickOnLineRewardBtn()
	{
		if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_ActivityOpen )
		{
			ActCenWndParam actCenParam = new ActCenWndParam();
			
			actCenParam.m_UiId = this.UIID;
			actCenParam.m_ActType = (int)Common.SystemActivityType.ONLINE_REWARD;

			UIMgr.ShowUISync( UIFlag.ui_activitycenter, actCenParam );
		}
	}
	
	void ClickLobbyBtn()
	{
		if ( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				worldScene.EnterBuilding( UIFlag.ui_lobby);
			}
		}
	}

	void ClickMallBtn()
	{
		if ( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				worldScene.EnterBuilding( UIFlag.ui_mall);
			}
		}
	}
	
	void ClickDanceGroupHall()
	{
		if ( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				worldScene.EnterBuilding( UIFlag.ui_dancegrouphall);
			}
		}
	}

	/// <summary>
	/// 第三方按钮的点击方法 打开平台的用户中心
	/// </summary>
	void OnClickThirdBtn()
	{
		PCommonLogic.SendUserCenterMessage();
	}

	/// <summary>
	/// 充值按钮的点击方法
	/// </summary>
	void OnClickRecharge()
	{
		if( Network.SystemSetting.SystemManager.SysMgr.m_RechargeOpen && Data.Setting.SystemSetting.IsOpenCharge() )
		{
			///如果首次充值开启 并且当前玩家木有首次充值 在获取充值信息之后应该打开首次充值界面
			if( Network.SystemSetting.SystemManager.SysMgr.m_FirstRechargeOpen )
			{
				if( Logic.CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge )
				{
					Network.Charge.GameMsg_C2S_RechargeRewardEnable rechargeRewardEnable = new Network.Charge.GameMsg_C2S_RechargeRewardEnable();
					Network.NetworkMgr.SendMsg( rechargeRewardEnable );
					Logic.Loading.MsgWaitMgr.StartWaiting( Network.GameMsgType.MSG_S2C_RechargeRewardEnable );
				}
				else
				{
					UIMgr.ShowUISync( UIFlag.ui_firstrecharge );
				}
			}
			else
			{
				Network.Charge.GameMsg_C2S_RechargeRewardEnable rechargeRewardEnable = new Network.Charge.GameMsg_C2S_RechargeRewardEnable();
				Network.NetworkMgr.SendMsg( rechargeRewardEnable );
				Logic.Loading.MsgWaitMgr.StartWaiting( Network.GameMsgType.MSG_S2C_RechargeRewardEnable );
			}
		}
		else
		{
			Logic.Tips.TipsBoxMgr.ShowOKTipsBox( Data.Tips.SystemTips.GetTipsContent( "Recharge_RechargeNotOpen") );
		}
	}
	
	void OnClickLibrary()
	{
	    GlobalFunc.SendUmengEventName("tujian_world");
		UIMgr.ShowUISync(UIFlag.ui_handbook);
	}
	/// <summary>
	/// 拼图按钮点击方法
	/// </summary>
	/// 
	void OnClickPuzzleBtn()
	{
	    GlobalFunc.SendUmengEventName("pintu_pt");
		UIMgr.ShowUISync( UIFlag.ui_puzzle );
		m_PuzzlePar.gameObject.SetActive( false );
		MathIconBoxMsgCount();
	}
	#endregion

	#region 服务端协议处理
	void getUCVIPInfoFromUC( string result )
	{
		if( result.Equals("UCNetError") )
		{
			Logic.Tips.TipsBoxMgr.ShowOKTipsBox( Data.Tips.SystemTips.GetTipsContent(result));
			return;
		}
		Regex regex = new Regex("&@&");
		string[] strResArray = regex.Split(result);
		string strUCVIP = strResArray[0];
		int  nUCVIP = 0;
		if( int.TryParse(strUCVIP,out nUCVIP ) )
		{
			ReportUCVipLevel( nUCVIP );
		}
	}

    void ReportUCVipLevel(int vipLevel)
    {
        if (vipLevel >= 0)
        {
            Logic.VIP.UCVIPData.getInstance().UCVIPLevel = vipLevel;
            Network.VIP.GameMsg_C2S_GetUCVIPStatue ctos_getVipStatue = new Network.VIP.GameMsg_C2S_GetUCVIPStatue();
            ctos_getVipStatue.level = vipLevel;
            Network.NetworkMgr.SendMsg(ctos_getVipStatue);
            if (vipLevel > 0)
            {
                Logic.Loading.MsgWaitMgr.StartWaiting(new Network.GameMsgType[] { Network.GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, Network.GameMsgType.MSG_S2C_GetUCVIPRewardStatueFail });
            }
        }
    }
	void OnGetOnlineRewardSuc( Network.GameMsgBase msg )
	{
		SetOnlineState();
	}

	void OnUpdateOnlineTimeRewardInfo( Network.GameMsgBase msg )
	{
		SetOnlineState();
	}

	void OnUpdateExtraExpIcon( Network.GameMsgBase msg )
	{
		m_DoubleExpIcon.gameObject.SetActive( Logic.Activity.ExtraExpData.m_ExtraExpOpen );
	}


	//第一次充值成功
	void OnGetFirstReChargeGift( Network.GameMsgBase msg )
	{
		SetRechargeBtn();
	}

	void ShowPuzzleBtn( Network.GameMsgBase msg )
	{
		SetPuzzleBtn();
	}
    #endregion	

	//点击游戏设置弹出游戏设置窗体
	void OnClick_GameSetting()
	{
		UIMgr.ShowUISync( UIFlag.ui_allgamesetting );
	}

	//点击福利进入福利活动
	void OnClickWelfare()
	{
		UIMgr.ShowUISync(UIFlag.ui_welfare);
	}

	//ios审核时不显示的操作
	void HideForIOSReview()
	{
		if( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.HideForIos ) )
		{
			m_BtnLuckDraw.gameObject.SetActive( false );
			m_ThirdBtn.gameObject.SetActive( false );
			m_PuzzleObject.gameObject.SetActive( false );
			m_BtnEnterLBS.gameObject.SetActive( false );
			m_BtnCallGoddess.SetActive( false );
			MathIconBoxMsgCount();
		}
	}

	//游戏开关的操作
	void HideBtn()
	{
		this.m_RechargeBtn.gameObject.SetActive( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Recharge) && Data.Setting.SystemSetting.IsOpenCharge() );
		this.m_RechangeLabel.gameObject.SetActive( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Recharge) && Data.Setting.SystemSetting.IsOpenCharge() );
		m_BtnLuckDraw.gameObject.SetActive( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(Common.FunctionSwitch.LuckyDraw));
		m_BtnEnterLBS.gameObject.SetActive(Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.LBS));
		MathIconBoxMsgCount();
	}

	//设置第三方成年认证按钮的活动
	/// <summary>
	/// 显示渠道出现的按钮 只有未成年的才显示
	/// </summary>
	void SetAdultBtn()
	{
		m_AdultBtn.SetActive( Third.ThirdData.Adult == 0 ? true : false );
	}

	void OnClickAdultBtn()
	{
		PCommonLogic.SendAntiAddictionMessage();
	}

	void SetRecompenstate()
	{
		m_Recompenstate.SetActive( Logic.Activity.RecompenstateData.m_IsOpen );
	}

	void OnClickRecompenstate()
	{
		Network.Activity.GameMsg_C2S_GetRecompenstate getRecompenstate = new Network.Activity.GameMsg_C2S_GetRecompenstate();
		Network.NetworkMgr.SendMsg( getRecompenstate );
	}

	void ShowRecompenState( Network.GameMsgBase msg )
	{
		SetRecompenstate();
	}

	void OnGetRecompenstateFail( Network.GameMsgBase msg )
	{

		Network.Activity.GameMsg_S2C_GetRecompenstateFail res = msg as Network.Activity.GameMsg_S2C_GetRecompenstateFail;
		Logic.Tips.TipsBoxMgr.ShowOKTipsBox( Data.Tips.SystemTips.GetTipsContent( res.m_strError ) );
		SetRecompenstate();
	}

	void SetTimeEgg()
	{
		if ( m_TimeEggCtrl != null ) {
			m_TimeEggCtrl.Init();
		}
	}
	void OnSyncRoleTimeEggInfo( Network.GameMsgBase msg )
	{
		SetTimeEgg();
		MathIconBoxMsgCount();
	}
	
	void OnClickEnterLBS()
	{
		if( Data.Setting.PlayerSetting.m_SomePlayerSetting.ContainsKey( (byte)Data.Setting.SomePropType.LBS ) )
		{
			if( Data.Setting.PlayerSetting.m_SomePlayerSetting[ (byte)Data.Setting.SomePropType.LBS ] != 0 )
			{
				UIMgr.ShowUISync( UIFlag.ui_friend , Logic.Friend.FriendType.NearPlayerList  );
			}else
			{
				string message = Data.Tips.SystemTips.GetTipsContent("LBS_Disabled");
				Logic.Tips.TipsBoxMgr.ShowOKTipsBox( message );
			}
		}
	}
	
	void OnGetNearbyPlayers( Network.GameMsgBase msg )
	{
		Network.Friend.GameMsg_S2C_NearbyPlayers resMsg = msg as  Network.Friend.GameMsg_S2C_NearbyPlayers;
		if( resMsg.m_LBSGetInfoType == 0 )
		{
			OnEnterMap();
		}
	}
	
	void OnEnterMap()
	{
		StringBuilder otherStr = new StringBuilder();
		List<Network.Friend.NearbyPlayer> list = Logic.Friend.FriendData.m_nearbyPlayerList;
		int playerListCount = list.Count;
		for( int i = 0 ; i < playerListCount ; ++i )
		{
			Network.Friend.NearbyPlayer nearbyPlayer = list[i];
			if( nearbyPlayer != null )
			{
				otherStr.Append( nearbyPlayer.m_strRoleName + ",");
				otherStr.Append( nearbyPlayer.m_nSex == 1 ? "0," : "1,");
				otherStr.Append( nearbyPlayer.m_nRoleID.ToString() + ",");
				otherStr.Append( nearbyPlayer.m_fX.ToString() + ",");
				otherStr.Append( nearbyPlayer.m_fY.ToString() +  "#");
			}
			else
			{
				UnityEngine.Debug.LogError( "WorldUI_Control OnEnterMap failed.NearbyPlayer can not be null.");
			}
		}

		string myStr = string.Empty;
		string roleNameStr = "default,";
		string roleSex = "0,";
		string roleID = "1,";
	
		PlayerBase mainPlayer = Logic.CommonLogicData.MainPlayer;
		if( mainPlayer!= null && mainPlayer.RoleAttr!= null)
		{
			Logic.Role.PlayerAttr localRole = mainPlayer.RoleAttr;
			roleNameStr = localRole.RoleName + ",";
			roleSex = localRole.IsBoy ? "0," : "1,";
			roleID = localRole.RoleID.ToString() + ",";
			myStr = roleNameStr + roleSex + roleID + Logic.Friend.FriendData.m_OwnPlayerPostion.x + "," + Logic.Friend.FriendData.m_OwnPlayerPostion.y + "#";
	#if UNITY_ANDROID
			using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
			{
				using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") )
				{
					jo.Call( "getUserLBS" , otherStr.ToString(),myStr);
				}
			}
            #endif
		}
		else
		{
			UnityEngine.Debug.LogError(  "MainPlayer reference miss, can not enter map" );
		}
	}
	
	//首充状态改变之后刷新首充按钮
	void OnFirstPaymentStateChange(Network.GameMsgBase msg )
	{
		SetRechargeBtn();
	}


	//经倒计时走完之后 检查身上有没有未打开的宝箱 及拼图模块有没有可兑换的
	void CallTimeEgg_TimeOver()
	{
		MathIconBoxMsgCount();
	}


	// 当前区域改变时调用
	void CallZoneChange()
	{
		if( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				EWorldSceneZone zone = worldScene.GetCurZone();
				switch( zone )
				{
					case EWorldSceneZone.Zone_Activity:
					case EWorldSceneZone.Zone_Square:
					m_BtnWorld.isEnabled = true;
					break;
					
					case EWorldSceneZone.Zone_Main:
					m_BtnWorld.isEnabled = false;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 显示新手引导指引面板
	/// </summary>
	void ShowNewGuideArrow()
	{
		if( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				if( CSceneBehaviour.Current.StandPlayerPosition.Length > 1 && CSceneBehaviour.Current.StandPlayerPosition[1] != null )
				{
					IStandPlayerPosition[] standPlayerPosArr = CSceneBehaviour.Current.StandPlayerPosition;
					//新手引导任务没有完成，显示新手引导
					if( Guide.NewGuideData.m_GuideQuestState < 4 )
					{
						Guide.NewGuideStep curGuide = Guide.NewGuideData.m_CurrentGuideStep;
						if( NeedShowGuide( curGuide ) )
						{
							if( NeedShowDialog( curGuide ) && UIMgr.IsUIShowing( UIFlag.ui_world ) && 
							   !UIMgr.IsUIShowing( UIFlag.ui_quest ) && !Guide.NewGuideData.m_HasShowDialog )
							{
								PlayerBase mainPlayer = CommonLogicData.MainPlayer;
								bool canShowDialog = ( !MainLogic.FirstEnterWorld );
								if( !InClothEffectGuide( curGuide ) )
								{
									canShowDialog &= ( mainPlayer!= null && ( !(mainPlayer.RoleAttr.Level > 14) ) );
								}
								if( canShowDialog )
								{
									Guide.NewGuideData.ShowQuestStartDialog();
								}
								return;
							}
							
							if( Guide.NewGuideData.m_InShowDialog )
							{
								return;
							}
							
							EWorldSceneZone zone = worldScene.GetCurZone();
							if( Guide.NewGuideData.m_CurrentGuideStep == Guide.NewGuideStep.GuidePhoto )
							{
								if( zone == EWorldSceneZone.Zone_Square )
								{
									if( standPlayerPosArr[1].PlayerPosition.Length > 3 )
									{
										Transform playerTrans = standPlayerPosArr[1].PlayerPosition[3];
										if( playerTrans != null )
										{
											DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, GameLayer.Scene );
										}
									}
									else
									{
										UnityEngine.Debug.LogError( "ShowGuide Square: WorldUI_Control StandPlayerPosition OverFlow" );
									}
								}
								else if( zone == EWorldSceneZone.Zone_Activity )
								{
									if( standPlayerPosArr[1].PlayerPosition.Length > 1 )
									{
										Transform playerTrans = standPlayerPosArr[1].PlayerPosition[1];
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, GameLayer.Scene );
									}
									else
									{
										UnityEngine.Debug.LogError( "ShowGuide Photo: WorldUI_Control StandPlayerPosition OverFlow" );
									}
								}
							}
							else if( curGuide == Guide.NewGuideStep.GuideMall )
							{
								if( standPlayerPosArr[1].PlayerPosition.Length > 2 )
								{
									Transform playerTrans = standPlayerPosArr[1].PlayerPosition[2];
									if( Guide.NewGuideData.m_GuideBlocking )
									{
										Vector3 worldPositionLeft = standPlayerPosArr[2].PlayerPosition[2].position;
										Vector3 worldPositionRight = standPlayerPosArr[2].PlayerPosition[3].position;
										
										Vector3 screenPositionLeft = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint( worldPositionLeft );
										Vector3 screenPositionRight = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint( worldPositionRight );
										
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, screenPositionLeft, screenPositionRight , GameLayer.Scene );
									}else
									{
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, GameLayer.Scene);
									}
								}
								else
								{
									UnityEngine.Debug.LogError( "ShowGuide Mall: WorldUI_Control StandPlayerPosition OverFlow" );
								}
							}
							else if( curGuide == Guide.NewGuideStep.GuideGetWelfare )
							{
								if( GetSignInState() )
								{
									if( Guide.NewGuideData.m_GuideBlocking )
									{
										Vector3 screenPosLeftTop = Vector3.zero;
										Vector3 screenPosRightBottom = Vector3.zero;
										screenPosLeftTop = m_MainCamera.WorldToScreenPoint( m_NewGuideSignInDockTL.position );
										screenPosRightBottom = m_MainCamera.WorldToScreenPoint( m_NewGuideSignInDockBR.position );
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideSignInDock, Guide.GuideArrowDir.Desc , screenPosLeftTop, screenPosRightBottom );
									}else
									{
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideSignInDock , Guide.GuideArrowDir.Desc );
									}
								}
								
							}
							else if( curGuide == Guide.NewGuideStep.GuideViewGuideTradition )
							{
								if( m_IconBoxPlayerMaker == null )
								{
									UnityEngine.Debug.Log( "WorldUI_Control OnClick_IconBox,m_IconBoxPlayerMaker can not be null." );
									return;
								}
								
								if( Guide.NewGuideData.m_GuideQuestState < 4 )
								{
									FsmBool playDir = m_IconBoxPlayerMaker.FsmVariables.FindFsmBool("bool");
									if( playDir != null )
									{
										if( playDir.Value )
										{
											DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideSettingDock , Guide.GuideArrowDir.Left );
										}
										else
										{
											DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideIconBoxDock, Guide.GuideArrowDir.Left );
										}
									}
								}
							}
							else if( curGuide == Guide.NewGuideStep.GuideOpenClothEffect || curGuide == Guide.NewGuideStep.GuideClothEffectLevelUp || curGuide == Guide.NewGuideStep.GuideClothEffectReplace )
							{
								if( standPlayerPosArr[1].PlayerPosition.Length > 4 )
								{
									Transform playerTrans = standPlayerPosArr[1].PlayerPosition[4];
									DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans , Guide.GuideArrowDir.Desc , GameLayer.Scene);
								}
							}
							else if( NeedShowGuideHall( Guide.NewGuideData.m_CurrentGuideStep ) )
							{
								
								if( standPlayerPosArr[1].PlayerPosition.Length > 0 )
								{
									Transform playerTrans = standPlayerPosArr[1].PlayerPosition[0];
									if( Guide.NewGuideData.m_GuideBlocking )
									{
										Vector3 leftBottom = standPlayerPosArr[2].PlayerPosition[0].position;
										Vector3 rightTop = standPlayerPosArr[2].PlayerPosition[1].position;
										
										Vector3 screenLeftBottom = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint( leftBottom );
										Vector3 screenRightTop = CSceneBehaviour.Current.CameraControl.TargetCamera.WorldToScreenPoint( rightTop );
										
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, screenLeftBottom , screenRightTop, GameLayer.Scene );
									}
									else
									{
										DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( playerTrans, Guide.GuideArrowDir.Desc, GameLayer.Scene );
									}
								}
								else
								{
									UnityEngine.Debug.LogError( "ShowGuide Hall: WorldUI_Control  StandPlayerPosition OverFlow" );
								}
							}
							
						}
					}else//任务完成的播放教程
					if ( Guide.NewGuideData.m_GuideQuestState == 4 && Guide.NewGuideData.m_CurrentGuideStep == Guide.NewGuideStep.GuideGetWelfare )
					{
						if( HasUnReceivedFresherReward() )
						{
							if( Guide.NewGuideData.m_GuideBlocking )
							{
								Vector3 screenPosLeftTop = Vector3.zero;
								Vector3 screenPosRightBottom = Vector3.zero;
								screenPosLeftTop = m_MainCamera.WorldToScreenPoint( m_NewGuideFresherRewardDockTL.position );
								screenPosRightBottom = m_MainCamera.WorldToScreenPoint( m_NewGuideFresherRewardDockBR.position );
								DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideFresherRewardDock, Guide.GuideArrowDir.Desc , screenPosLeftTop, screenPosRightBottom );
							}
							else
							{
								DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideFresherRewardDock , Guide.GuideArrowDir.Desc );
							}
						}
					}
				}
			}
		}
	}
	
	private bool GetSignInState()
	{
		bool isCanSignIn = false;
		int unSignCount = 0;
		for( int i = 0 ; i < Logic.Signin.SigninData.m_SigninParamList.Count; ++i )
		{
			Network.SignIn.SigninParam sigInParam = Logic.Signin.SigninData.m_SigninParamList[i];
			if( sigInParam != null )
			{
				//状态为１为可补签 ０为木有补 ２已经签到
				if( sigInParam.m_SigninState == 0 )
				{
					unSignCount++;
				}
			}
		}
		if( unSignCount > 0 )
		{
			isCanSignIn = true;
		}
		return isCanSignIn;
	}
	/// <summary>
	/// 隐藏新手引导指引面板
	/// </summary>
	void HideNewGuideArrow()
	{
		if( Guide.NewGuideData.m_GuideQuestState < 4 && NeedShowGuide( Guide.NewGuideData.m_CurrentGuideStep ) )
		{
			DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
		}
	}
	
	bool NeedShowGuideHall( Guide.NewGuideStep step )
	{
		return step == Guide.NewGuideStep.GuideDance || step == Guide.NewGuideStep.GuideTradition ||  step == Guide.NewGuideStep.GuideHorn || step == Guide.NewGuideStep.GuideAddFriend;
	}
	
	bool NeedShowGuide( Guide.NewGuideStep step )
	{
		return step == Guide.NewGuideStep.GuidePhoto || step == Guide.NewGuideStep.GuideMall || step == Guide.NewGuideStep.GuideViewGuideTradition
			|| step == Guide.NewGuideStep.GuideViewGuideTradition || step == Guide.NewGuideStep.GuideGetWelfare 
				|| step == Guide.NewGuideStep.GuideOpenClothEffect || step == Guide.NewGuideStep.GuideClothEffectReplace || step == Guide.NewGuideStep.GuideClothEffectLevelUp
				|| NeedShowGuideHall( step ); 
	}
	
	private bool InClothEffectGuide( Guide.NewGuideStep step )
	{
		if( step == Guide.NewGuideStep.GuideOpenClothEffect || step == Guide.NewGuideStep.GuideClothEffectReplace 
		   || step == Guide.NewGuideStep.GuideClothEffectLevelUp  )
		{
			return true;
		}
		return false;
	}
	
	void OnClickSwtichPlayer()
	{
	}
	
	void OnActivateGift()//激活大礼包的
	{
		UICoroutine.uiCoroutine.StartCoroutine( OpenActivity() );
	}
	IEnumerator OpenActivity()
	{
		if ( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				IEnumerator itor = worldScene.InBuilding( UIFlag.ui_activity , UIID );
				while( itor.MoveNext() )
				{
					yield return null;
				}
			}
		}
		else
		{
			UnityEngine.Debug.LogError( "The current script does not exist!" );
		}
	}

	void WelfareEffect()
	{
		int sum = 0;
		for (byte i = (byte)EWelfareType.Checkin; i < (byte)EWelfareType.Max; ++i)
		{
			IWelfare walfare = WalfareFactory.GetWalfareByType((EWelfareType)i);
			if (walfare != null && walfare.IsOpening() && walfare.GetState())
			{
				++sum;
			}
		}
		
		if (sum > 0)
		{
			m_WelfareAniCtrl.ShowTipLabel(sum.ToString());
			m_WelfareAniCtrl.PlaySwingAni();
		}
		else
		{
			m_WelfareAniCtrl.HideTipLabel();
			m_WelfareAniCtrl.StopSwingAni();
		}
	}

	void OnRefreshWelfare(Network.GameMsgBase msg)
	{
		WelfareEffect();
	}

	void ActivityEffect()
	{
		int sum = 0;
		if (Logic.Activity.AllActivityData.m_ChargeRewardInfo.m_ActivityOpen)
		{
			foreach (Network.Activity.ChargeRewardInfo curChargeReward in Logic.Activity.AllActivityData.m_ChargeRewardInfo.m_ListRewardInfo)
			{
				if (Logic.Activity.AllActivityData.m_ChargeRewardInfo.m_nChargeGrandTotal >= curChargeReward.m_nTarget
				    && curChargeReward.m_bAlreadyGet == false)
				{
					++sum;
					break;
				}
			}
		}
		
		if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_ActivityOpen )
		{
			//如果玩家的活动计时器是0 就是活动未开始 这种情况不计数
			if( Logic.Activity.AllActivityData.m_OnLineTimeInfo.m_CurIndex == 0 )
			{

			}
			else if ( Logic.Activity.AllActivityData.m_OnLineTimeInfo.CanGetReward() == true)
			{
				++sum;
			}
		}
		
		if (Logic.Activity.AllActivityData.m_SpendRewardInfo.m_ActivityOpen)
		{
			List<Network.Activity.SpendRewardInfo> _data = Logic.Activity.AllActivityData.m_SpendRewardInfo.m_ListSpendInfo;

			int dataCount = _data.Count;

			for( int i = 0 ; i < dataCount ; ++i )
			{
				Network.Activity.SpendRewardInfo rewardInfo = _data[i];

				if(rewardInfo != null)
				{
					if ( Logic.Activity.AllActivityData.m_SpendRewardInfo.m_nSpendGrandTotal >= rewardInfo.m_nTarget
					    && rewardInfo.m_bAlreadyGet == false )
					{
						++sum;
						break;
					}
				}
				else
				{
					UnityEngine.Debug.LogError( "WorldUI_Control ActivityEffect failed.SpendRewardInfo can not be null." );
				}
			}
		}

		if( Logic.Activity.AllActivityData.m_ItemRewardInfo.m_ActivityOpen && 
		    Logic.Activity.AllActivityData.m_ItemRewardInfo != null && 
		    Logic.Activity.AllActivityData.m_ItemRewardInfo.m_ActivityOpen )
		{
			PlayerBase playerBase = Logic.CommonLogicData.MainPlayer;
			if( playerBase != null )
			{
				uint itemCount = playerBase.RoleItem.GetAllItemTotalCount( Logic.Activity.AllActivityData.m_ItemRewardInfo.m_ItemType );
				if( itemCount >= Logic.Activity.AllActivityData.m_ItemRewardInfo.m_ListRewardInfo[0].m_nTarget )
				{
					++sum;
				}
			}
			else
			{
				UnityEngine.Debug.LogError( "WorldUI_Control ActivityEffect, PlayerBase can not be null.");
			}
		}

		if( Logic.Activity.AllActivityData.m_MedalBuyItemActivitiInfo != null && 
		    Logic.Activity.AllActivityData.m_MedalBuyItemActivitiInfo.m_ActivityOpen )
		{
			List<Network.Activity.BuyItemGotMedalRewardData> listReward = Logic.Activity.AllActivityData.m_MedalBuyItemActivitiInfo.m_listReward;
			for( int i = 0; i < listReward.Count; ++i )
			{
				if( listReward[i].m_bHasReceived == false && listReward[i].m_nCurrentCount >= listReward[i].m_nItemCount )
				{
					++sum;
				}
			}
		}
		
		if( Logic.Activity.AllActivityData.m_MedalSpendActivitiInfo != null && 
		    Logic.Activity.AllActivityData.m_MedalSpendActivitiInfo.m_ActivityOpen )
		{
			List<Network.Activity.CumulativeSpendForMedalRewardData> listReward = Logic.Activity.AllActivityData.m_MedalSpendActivitiInfo.m_listReward;
			for( int i = 0; i < listReward.Count; ++i )
			{
				if( listReward[i].m_bHasReceived == false && Logic.Activity.AllActivityData.m_MedalSpendActivitiInfo.m_nCumulativeAmount >= listReward[i].m_nRequiredNum )
				{
					++sum;
				}
			}
		}

		if (sum > 0)
		{
			m_ActivityAniCtrl.ShowTipLabel(sum.ToString());
			m_ActivityAniCtrl.PlaySwingAni();
		}
		else
		{
			m_ActivityAniCtrl.HideTipLabel();
			m_ActivityAniCtrl.StopSwingAni();
		}
	}

	void OnRefreshActEffect(Network.GameMsgBase msg)
	{
		ActivityEffect();
	}

	void OnGetOtherPlayerInfo( Network.GameMsgBase msg )
	{
		GlobalFunc.GetOtherPlayerInfo( msg );
	}
	
	#region 设置界面右上角的意见反馈的标示
	void ShowFeedbackMark( bool isShow )
	{
		m_FeedBack.gameObject.SetActive( isShow );
		MathIconBoxMsgCount();
	}
	#endregion	
	#region 是否出现小贴士
	
	private bool NeedShowDialog( Guide.NewGuideStep step )
	{
		if( step == Guide.NewGuideStep.GuideDance || step == Guide.NewGuideStep.GuidePhoto || 
		   step == Guide.NewGuideStep.GuideGetWelfare || step == Guide.NewGuideStep.GuideHorn ||
		   step == Guide.NewGuideStep.GuideViewGuideTradition || step == Guide.NewGuideStep.GuideTradition
		   || step == Guide.NewGuideStep.GuideMall || step == Guide.NewGuideStep.GuideOpenClothEffect 
		   || step == Guide.NewGuideStep.GuideClothEffectReplace || step == Guide.NewGuideStep.GuideClothEffectLevelUp 
		   )
		{
			return true;
		}
		return false;
	}
	#endregion
	
	
	
	/// <summary>
	/// 检查第一个时间蛋的倒计时是否已经走完
	/// </summary>
	/// <returns><c>true</c>, if time egg was hased, <c>false</c> otherwise.</returns>
	private bool HasTimeEgg()
	{
		Network.TimeEgg.TimeEggInfo infoNeedToCount = null;
		List<Network.TimeEgg.TimeEggInfo> timeEggData =  Logic.TimeEgg.TimeEggData.GetTimeEggList();
		if( timeEggData.Count > 0 )
		{
			infoNeedToCount = timeEggData[0];
		}
		
		if( infoNeedToCount != null && infoNeedToCount.m_EndTime <= 0f )
		{
			return true;
		}
		return false;
	}	
	
	/// <summary>
	/// 计算图标bar中消息的数量
	/// </summary>
	private void MathIconBoxMsgCount()
	{
		int iCount=0;
		if( HasTimeEgg() )
		{
			iCount++;
		}
		if( m_PuzzlePar.gameObject.activeSelf )
		{
			iCount++;
		}
		if(Logic.GameSetting.GameSettingData.IsShowFeedback )
		{
			iCount++;
		}
		if( iCount==0 )
		{
			m_objIconBoxGroup.SetActive(false);
			return;
		}
		m_objIconBoxGroup.SetActive(true);
		m_txtIconBoxCount.text =iCount.ToString();
	}
	/// <summary>
	/// 展开列表栏
	/// </summary>
	public void OnClick_MainIconsBar(  )
	{
		if( m_MainIconsPlayMaker == null )
		{
			UnityEngine.Debug.Log( "WorldUI_Control OnClick_MainIconsBar,m_MainIconsPlayMaker can not be null." );
			return;
		}
		
		FsmBool playDir = m_MainIconsPlayMaker.FsmVariables.FindFsmBool("playdir");
		if( playDir != null && playDir.Value == false )
		{
			m_IconBoxPlayerMaker.SendEvent( "MoveBack" );
		}
	}
	/// <summary>
	/// 展开左上角Btn组合，需要隐藏主界面的其他按钮
	/// </summary>
	public void OnClick_IconBox()
	{
		if( m_IconBoxPlayerMaker == null )
		{
			UnityEngine.Debug.Log( "WorldUI_Control OnClick_IconBox,m_IconBoxPlayerMaker can not be null." );
			return;
		}
		
		FsmBool iconBoxPlayDir = m_IconBoxPlayerMaker.FsmVariables.FindFsmBool("bool");
		if( iconBoxPlayDir != null && iconBoxPlayDir.Value )
		{
			m_MainIconsPlayMaker.SendEvent( "MoveBack" );
		}
		
		if( Guide.NewGuideData.m_CurrentGuideStep == Guide.NewGuideStep.GuideViewGuideTradition )
		{
			if( Guide.NewGuideData.m_GuideQuestState < 4 )
			{
				if( iconBoxPlayDir != null )
				{
					if( iconBoxPlayDir.Value )
					{
						DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideSettingDock , Guide.GuideArrowDir.Left );
					}
					else
					{
						DynamicPrefabMgr.Instance.GuideArrow.AttachGuideArrow( m_NewGuideIconBoxDock, Guide.GuideArrowDir.Left );
					}
				}
			}
		}
	}

	void OnClickQuestBtn()
	{
		UIMgr.ShowUISync( UIFlag.ui_quest );
	}
	
	void ClickWorldBtn()
	{
		if( CSceneBehaviour.Current != null )
		{
			WorldScene worldScene = CSceneBehaviour.Current.GetComponent<WorldScene>();
			if( worldScene != null )
			{
				EWorldSceneZone zone = worldScene.GetCurZone();
				switch( zone )
				{
					case EWorldSceneZone.Zone_Activity:
					case EWorldSceneZone.Zone_Square:
					PlayMakerFSM playMakerFSM = CSceneBehaviour.Current.GetComponent<PlayMakerFSM>();
					if( playMakerFSM != null )
					{
						playMakerFSM.SendEvent( "change_main" );
					}
					break;
					
					default:
					break;
				}
			}
		}
	}
	
	
	bool HasUnReceivedFresherReward()
	{
		bool hasReceivce = false;
		FresherRewardState freshReceivedRewardState = Logic.Activity.AllActivityData.m_FresherRewardDataInfo.GetStateById( Logic.Activity.AllActivityData.m_FresherRewardDataInfo.m_CurrentDay );
		if( freshReceivedRewardState == FresherRewardState.UnReceived )
		{
			hasReceivce = true;
		}
		return hasReceivce;
	}
	
	void SetCallGoddessBtn()
	{
		bool isOpen = false;
		if( Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Goddess ) )
		{
			isOpen = Network.SystemSetting.SystemManager.SysMgr.GetFunctionState( Common.FunctionSwitch.Goddess ) ;
		}
		m_BtnCallGoddess.SetActive(  isOpen );
	}
	
	void OnClick_CallGoddess()
	{
		string strId = string.Empty;
		string strName = string.Empty;
		string strSex = string.Empty;
		string levelStr = string.Empty;
		string groupStr = string.Empty;
		
		if( Logic.CommonLogicData.MainPlayer != null )
		{
			strId = Logic.CommonLogicData.MainPlayer.RoleAttr.RoleID.ToString();
			strName = Logic.CommonLogicData.MainPlayer.RoleAttr.RoleName;
			strSex = Logic.CommonLogicData.MainPlayer.RoleAttr.IsBoy ? "0":"1";
			levelStr = Logic.CommonLogicData.MainPlayer.RoleAttr.Level.ToString();
		}
		
		if( Logic.DanceGroup.MyDanceGroupData.m_HasDanceGroup )
		{
			groupStr = Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_strGroupName;
		}
		string urlStr = Data.Tips.SystemTips.GetTipsContent("LB_WORLD_VoteActivity_URL", 
		                                                    strId,
		                                                    strName,
		                                                    strSex,
		                                                    groupStr,
		                                                    levelStr,
		                                        			System.DateTime.Now.ToFileTime().ToString());
		UnityEngine.Debug.Log( urlStr );
		if( !string.IsNullOrEmpty( urlStr ) )
		{
			PCommonLogic.CallPlatformMethod( "SetUrlString" , urlStr );
		}
	}
	#endregion
}
