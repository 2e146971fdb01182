/*
 * Drives the room screen: it fills in the shared widgets when shown, then either hands the screen
 * to the guide or sets up the normal room. The normal room state comes from the static
 * DanceGroupBigMamaData. Server notices lead to a stage info request, and its reply refreshes the
 * announce panel and the buttons. Fight and reward clicks branch on the activity state, the beater
 * type and the reward state. Depending on these, they send a fight or reward request, show a tip,
 * or play an NPC story that asks for the reward once it ends.
 */
using UnityEngine;

using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.DanceGroup;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Loading;

public class DanceGroup_BigMamaRoomWnd : UIWnd {
	[SerializeField]
	private DanceGroup_BigMamaGuideCtrl m_GuideCtrl;

	[SerializeField]
	private DanceGroup_BigMamaAnnounce m_AnnounceCtrl;

	[SerializeField]
	private DanceGroup_BigMamaStoryCtrl m_StoryCtrl;

	[SerializeField]
	private Glob_RuleCtrl m_RuleCtrl;

	[SerializeField]
	private UIImageButton m_BtnHelp;

	[SerializeField]
	private UIImageButton m_BtnFight;

	[SerializeField]
	private UIImageButton m_BtnReward;

	[SerializeField]
	private GameObject m_GoRewardEffect;

	[SerializeField]
	private GameObject m_GoGuideNeedHide;

	[SerializeField]
	private UILabel m_LabelCurrentLine;

	[SerializeField]
	private ChatUI_HSCtrl m_ChatCtrl;

	[SerializeField]
	private Glob_FlyStateControl m_FlyStateCtrl;

	[SerializeField]
	private Camera[] m_UICameras;

	[SerializeField]
	private Transform m_TransMsgBoxDock;

	[SerializeField]
	private Transform	m_TransPhotoDock;


	public override void OnShowWnd (WndData wndData)
	{
		// The message box and photo capture are attached here and detached in OnHideWnd, so each
		// show is paired with one hide.
		MsgBoxUI_BoxCtrl.AttachMsgBox (m_TransMsgBoxDock);
		PhotoCaptureControl.AttachPhotoCapture (this.m_TransPhotoDock, false,
		                                        new PhotoCaptureControl.StartPhotoCallback (this.OnStartPhotoCallback),
		                                        new PhotoCaptureControl.FinishPhotoCallback (this.OnEndPhotoCallback),
		                                        0);

		if(m_FlyStateCtrl != null) {
			m_FlyStateCtrl.AttachFlyState ();
		}

		if (m_ChatCtrl != null) {
			m_ChatCtrl.smallChatRecord.RefreshSmallWindowList ();
			m_ChatCtrl.hornChatRecord.RefreshHornWindowList ();
		}

		// SetHelp runs on every show, before the guide check, so the rule panel already has its
		// text and hide callback when the guide's help step opens it.
		SetHelp ();
		PlayerBase player = CommonLogicData.MainPlayer;
		if(player != null && player.RoleAttr != null) {
			m_LabelCurrentLine.text = player.RoleAttr.CurLineName;
		} else {
			Debug.Log ("Show Big Mama Room Error: Main Player is null");
		}

		// A first visit shows only the guide, and every room button stays hidden until FinishGuide
		// calls InitRoomInfo.
		bool needGuid = DanceGroupBigMamaData.CheckNeedGuid ();
		if (needGuid) {
			InitGuideInfo ();	
		} else {
			InitRoomInfo ();
		}

		// The base class is called last, after the guide or room setup.
		base.OnShowWnd (wndData);
	}

	public override void OnHideWnd ()
	{
		MsgBoxUI_BoxCtrl.DettachMsgBox ();
		PhotoCaptureControl.DettachPhotoCapture ();

		m_StoryCtrl.ClearStory ();
		base.OnHideWnd();
	}

	/// <summary>
	/// Called by the guide controller at its end, which also covers a skip. It clears the guide,
	/// then builds the normal room.
	/// </summary>
	public void FinishGuide() {
		m_GuideCtrl.ClearGuide();
		InitRoomInfo();
	}

	private void Start() {
		// These handlers are registered once, in Start, and not when the window is shown.
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestGetBigMamaRewardRes, OnGetBigMamaReward);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncBigMamaStageInfo, OnGetBigMamaStageInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeBigMamaState, OnGetBigMamaState);
	}

	private void OnGetBigMamaReward(GameMsgBase msg) {
		GameMsg_S2C_RequestGetBigMamaRewardRes resMsg = (GameMsg_S2C_RequestGetBigMamaRewardRes)msg;
		// Only a successful result refreshes the buttons; a failed reply leaves them as they were.
		if(resMsg.m_nErrorType ==(byte)BigMamaGetRewardError.Result_Yes) {
			SetButtonState();
		}
	}
	
	private void OnGetBigMamaStageInfo(GameMsgBase msg) {
		SetAnnounce();
		SetButtonState();
	}

	private void OnGetBigMamaState(GameMsgBase msg) {
		// The state notice carries nothing that is used here. Instead it asks for fresh stage
		// info, whose reply goes through OnGetBigMamaStageInfo.
		GameMsg_C2S_RequestBigMamaStageInfo req = new GameMsg_C2S_RequestBigMamaStageInfo();
		NetworkMgr.SendMsg(req);
	}

	private void OnStartPhotoCallback()
	{
		ChatUI_ScrollAnCtrl.Instance.ShowScorllAn (false);

		// Every UI camera is turned off while a photo is taken and turned back on by
		// OnEndPhotoCallback.
		for (int i = 0; i < m_UICameras.Length; i++) {
			m_UICameras[i].enabled = false;
		}
	}
	
	private void OnEndPhotoCallback()
	{		
		ChatUI_ScrollAnCtrl.Instance.ShowScorllAn (true);

		for (int i = 0; i < m_UICameras.Length; i++) {
			m_UICameras[i].enabled = true;
		}
	}

	private void InitGuideInfo() {
		m_AnnounceCtrl.gameObject.SetActive(false);
		m_StoryCtrl.gameObject.SetActive(false);
		m_BtnHelp.gameObject.SetActive(false);
		m_BtnFight.gameObject.SetActive(false);
		m_BtnReward.gameObject.SetActive(false);
		m_GoGuideNeedHide.SetActive(false);
		m_GuideCtrl.gameObject.SetActive(true);
		m_GuideCtrl.InitGuide();
	}

	private void InitRoomInfo() {
		m_GuideCtrl.gameObject.SetActive(false);
		m_StoryCtrl.ClearStory();
		m_StoryCtrl.gameObject.SetActive(false);

		m_GoGuideNeedHide.SetActive(true);
		m_AnnounceCtrl.gameObject.SetActive(true);
		m_BtnHelp.gameObject.SetActive(true);

		if (m_ChatCtrl != null) {
			m_ChatCtrl.smallChatRecord.RefreshSmallWindowList ();
			m_ChatCtrl.hornChatRecord.RefreshHornWindowList ();
		}

		SetAnnounce();
		SetButtonState();
	}

	private void SetHelp() {
		string content = DanceGroupBigMamaData.m_strRule;
		m_RuleCtrl.SetRule(content);
		m_RuleCtrl.SetOnHide(OnHideRule);
	}

	private void OnHideRule() {
		// Closing the rule panel moves the guide on only while the guide is running; outside it,
		// closing has no further effect.
		if(DanceGroupBigMamaData.m_bInGuide) {
			Messenger.Broadcast("BIGMAMA_GUIDE_SHOWHELP");
		}
	}

	private void SetAnnounce() {
		m_AnnounceCtrl.SetAnnounce();
	}

	private void SetButtonState() {
		// FreeVisite shows a disabled fight button and no reward button. Near shows a disabled
		// reward button and an enabled fight button. InActivity enables the reward button only
		// when the reward is ready. Any other state leaves the buttons as they were.
		if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_FreeVisite) {
			m_BtnReward.gameObject.SetActive(false);
			m_BtnFight.gameObject.SetActive(true);
			m_BtnFight.isEnabled = false;
		} else if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_Near) {
			m_BtnReward.gameObject.SetActive(true);
			m_BtnReward.isEnabled = false;
			m_GoRewardEffect.SetActive(false);

			m_BtnFight.gameObject.SetActive(true);
			m_BtnFight.isEnabled = true;
		} else if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_InActivity) {
			m_BtnReward.gameObject.SetActive(true);
			m_BtnReward.isEnabled = DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_ReadyReward;
			// The reward effect shows only when the beater type is OrgType and the reward is
			// ready; for other beater types it stays off.
			if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_OrgType) {
				m_GoRewardEffect.SetActive(DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_ReadyReward);
			} else {
				m_GoRewardEffect.SetActive(false);
			}
			m_BtnFight.gameObject.SetActive(true);
			m_BtnFight.isEnabled = true;
		}
	}

	private void OnClickHelpBtn() {
		m_RuleCtrl.gameObject.SetActive(true);
	}

	private void OnClickRewardBtn() {
		// Clicks count only during InActivity. For OrgType the reward is requested directly.
		// Otherwise a tip names the NPC to visit, and that name stays empty for a beater type that
		// is neither Lian nor Ruan.
		if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_InActivity) {
			if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_OrgType) {
				RequestGetReward();
			} else {
				string roleName = string.Empty;
				if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_Lian) {
					roleName = SystemTips.GetTipsContent("BigMama_XiaoLian");
				} else if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_Ruan) {
					roleName = SystemTips.GetTipsContent("BigMama_XiaoRuan");
				}
				string tips = SystemTips.GetTipsContent("BigMama_GoToNpc", string.Empty, roleName);
				TipsBoxMgr.ShowOKTipsBox(tips);
			}
		}
	}

	private void RequestGetReward() {
		GameMsg_C2S_RequestGetBigMamaReward msg = new GameMsg_C2S_RequestGetBigMamaReward();
		NetworkMgr.SendMsg(msg);
	}

	private void OnClickFightBtn() {
		// Near sends a fight request. For OrgType during InActivity a tip is shown, and it is
		// empty when the reward state is neither ReadyReward nor Rewaded.
		if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_Near) {
			RequestFight();
		} else if(DanceGroupBigMamaData.m_nCurActivityState == (byte)BigMamaActivityState.BigMamaState_InActivity) {
			if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_OrgType) {
				string tips = string.Empty;
				if(DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_ReadyReward) {
					tips = SystemTips.GetTipsContent("BigMama_GoToReward", string.Empty, DanceGroupBigMamaData.m_strRoleName);
				} else if(DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_Rewaded) {
					tips = SystemTips.GetTipsContent("BigMama_Success", string.Empty, DanceGroupBigMamaData.m_strRoleName);
				}
				TipsBoxMgr.ShowOKTipsBox(tips);
			} else {
				if(DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_ReadyReward) {
					
					// Beater type Lian maps to story NPC 1 and Ruan to 2; any other type falls
					// back to 0. If no story exists for that id, the click does nothing.
					byte npcID = 0;
					if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_Lian) {
						npcID = 1;
					} else if(DanceGroupBigMamaData.m_nBeaterType == (byte)BigMamaFightType.BigMama_Ruan) {
						npcID = 2;
					}
					BigMamaStoryData storyData = DanceGroupMgr.GetStoryByNpcID(npcID);
					if(storyData != null) {
						m_GoGuideNeedHide.SetActive(false);
						m_StoryCtrl.gameObject.SetActive(true);
						// FinishStoryCallBack follows the story: it restores the hidden widgets
						// and sends the reward request.
						m_StoryCtrl.InitStory(storyData, FinishStoryCallBack);
					}
				} else if(DanceGroupBigMamaData.m_nRewardState == (byte)BigMamaRewardState.BigMama_Rewaded) {
					string tips = SystemTips.GetTipsContent("BigMama_AlreadyGetReward");
					TipsBoxMgr.ShowOKTipsBox(tips);
				}
			}
		}
	}

	private void RequestFight() {
		// The phone OS from CommonValue is sent along with the fight request.
		byte phoneOS = (byte)CommonValue.PhoneOS;
		GameMsg_C2S_RequestFightBigMama msg = new GameMsg_C2S_RequestFightBigMama();
		msg.m_nPhoneOS = phoneOS;
		NetworkMgr.SendMsg(msg);
	}

	private void FinishStoryCallBack() {
		m_GoGuideNeedHide.SetActive(true);
		RequestGetReward();
		m_StoryCtrl.ClearStory();
		m_StoryCtrl.gameObject.SetActive(false);
	}

	private void OnClickBackBtn() {
		string tips = SystemTips.GetTipsContent("BigMama_QuitRoom");
		TipsBoxMgr.ShowYesNoTipsBox(tips, DoQuitBigMamaRoom);
	}

	private void DoQuitBigMamaRoom() {
		// The quit coroutine is run on the MainCoroutine object, not on this window, so hiding or
		// disabling this window does not stop it.
		MainCoroutine.mainCoroutine.StartCoroutine (DanceGroupBigMamaData.QuitBigMamaRoom ());		
	}
}
