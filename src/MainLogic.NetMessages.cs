/*
 * Sets up how incoming network messages reach client game logic. A single private method first
 * builds a series of feature logic objects and asks each to register its own messages. Each is
 * built from the NetObserver that MainLogic inherits from NetMonoBehaviour, and two of them are
 * also handed this component's gameObject. It then registers MainLogic's own handler methods, one
 * AddNetMsgProcessor call per message type, covering connection state, login, rooms, friends,
 * chat, mall, quests, dance groups, couples and weddings, amusement and live rooms, lanterns and
 * the cat walk. Nothing is returned; the routing lives in the observer these calls fill.
 */
using PrideLor.Client.Logic.Activeness;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Announcement;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Divorce;
using PrideLor.Client.Logic.Experience;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Handbook;
using PrideLor.Client.Logic.Itembag;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.MagicArray;
using PrideLor.Client.Logic.Mail;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Logic.MonthCard;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Rank;
using PrideLor.Client.Logic.RedEnvelope;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Signin;
using PrideLor.Client.Logic.Studio;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Network;

public partial class MainLogic : NetMonoBehaviour
{
	/// <summary>
	/// Works in two phases: feature logic objects register their message types first, then
	/// MainLogic adds its own handlers. Both phases use the same base.NetObserver, so every handler
	/// here sits on one observer. Being private, the method can be called only from code in
	/// MainLogic, including its other partial parts. The direct AddNetMsgProcessor calls
	/// dereference base.NetObserver, so a null observer would throw a NullReferenceException at the
	/// first of them. There is no try/catch, so any exception stops every registration after the
	/// failing line.
	/// </summary>
	private void _RegNetMsg()
	{
		// Every feature line follows one pattern: CreateLogic receives the shared observer, and
		// RegistNetMessage is called at once on the object it returns. That object is not kept in
		// a local or a field here, so this method holds no reference to it afterwards. Which
		// message types it takes is decided inside its own class.
		MailLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		ActivenessLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		AnnouncementLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		MonthCardLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// Adding a feature area means adding one line of this form. It needs the class's
		// CreateLogic and RegistNetMessage members and a using for its namespace at the top of the
		// file.
		PuzzleLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		FriendRecommendLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		ClothGroupLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		ClothEffectLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		MallSpecialLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		ExperienceLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		FresherQuestLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		SigninLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		LanternLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		HandbookLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		DanceGroupChallengeLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// These feature registrations run in the order written and all finish before any of
		// MainLogic's own AddNetMsgProcessor calls below.
		ActivityLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		RedEnvelopeLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		MagicArrayLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		ItemBagLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		MedalLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		DanceGroupBigMamaLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		DanceGroupShopLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// The Dancegroup spelling is part of the class name and must stay as written for this line
		// to compile. It names a different class from the DanceGroup ones above.
		DancegroupCeremonyLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// GetMainLogicObj is called on the class itself, not on the object CreateLogic returned,
		// and receives this component's gameObject. It sits directly after that class's
		// CreateLogic line. WeddingRoomLogic is the only other class wired the same way, so keep
		// each pair together if the list is reordered.
		DancegroupCeremonyLogic.GetMainLogicObj(base.gameObject);
		RoleLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		StudioLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// RankingLogic is the one class here built through a method named CreatLogic rather than
		// CreateLogic. The call must match the name the class declares.
		RankingLogic.CreatLogic(base.NetObserver).RegistNetMessage();
		VehicleLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		MsgBoxLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		DivorceLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		VIPLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		WeddingRoomLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// This is the second class that also receives base.gameObject. It comes right after
		// WeddingRoomLogic's own CreateLogic line, following the same order as the ceremony logic
		// above.
		WeddingRoomLogic.GetMainLogicObj(base.gameObject);
		DanceGroupFairyLogic.CreateLogic(base.NetObserver).RegistNetMessage();
		// From here on, MainLogic registers its own handlers. Each is passed as a method group, so
		// its signature must match the delegate type AddNetMsgProcessor expects; a mismatch fails
		// at compile time, not at runtime. Connection-state messages come first and use MSG_SYSTEM
		// types, the only two of that kind in this list.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_SYSTEM_Disconnect, OnDisconnect);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_SYSTEM_Connect, OnConnected);
		// Role creation is split across two types with separate handlers: a success message goes
		// to OnCreateRole and a create-role request to OnRequireRole.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CreateRoleSuc, OnCreateRole);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequireCreateRole, OnRequireRole);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_BEASKED, OnBeAskedFor);
		// Along with the login result further down, this is one of two MSG_ACCOUNT types
		// registered here; all the others are MSG_SYSTEM or MSG_S2C.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_ACCOUNT_HeartBeatRequest, OnHeartBeatRequest);
		// The four refresh types each have their own handler: Pt, PtBind, Money and Change.
		// Editing one of these methods affects only the message type it is registered for.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPt, OnRefreshPt);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPtBind, OnRefreshPtBind);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshMoney, OnRefreshMoney);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshChange, OnRefreshChange);
		// The room block runs through create, match, quit, prepare, start and end, then player
		// enter and quit, and per-field changes to the room, music, role type, role state,
		// position state and host. Each step arrives as its own message type.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CreateRoomSuc, OnCreateRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PrepareMatch, OnAutoMatch);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitRoomSuc, OnQuitRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PrepareRoom, OnPrepareRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StartRoomSuc, OnStartRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EndRoomSuc, OnEndRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterPlayer, OnEnterPlayer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitPlayer, OnQuitPlayer);
		// MSG_S2C_QuitMany has its own handler, separate from the single-player quit registered
		// just above.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitMany, OnQuitMany);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoomInfoSuc, OnChangeRoomInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeMusicInfoSuc, OnChangeMusicInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoleRoomTypeSuc, OnChangeRoleType);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoleRoomStateSuc, OnChangeRoleState);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoomPosStateSuc, OnChangeRoomPosState);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PromoteRoomHostSuc, OnSetHostSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SwitchLineRes, OnGetSwitchLineRes);
		// Team mode, joining a team and the two team info updates each go to a different handler.
		// Per-role updates and whole-room updates are not merged.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SwitchRoomTeamModeSuc, OnSwitchRoomTeamModeSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_JoinRoomTeamSuc, OnJoinRoomTeamSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateRoleRoomTeamInfo, OnUpdateRoleRoomTeamInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo, OnUpdateWholeRoomTeamInfo);
		// Friend and blacklist results mostly arrive as paired Suc and Fail types with separate
		// handlers, so the outcome of one request is handled by two methods. A change to the
		// behaviour usually has to be made in both.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptApplicationSuc, OnAcceptFriendSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptApplicationFail, OnAcceptFriendFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotityHasBeenAccepted, OnNotityHasBeenAcceptedMsg);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AddBlackListSuc, OnBlackListAddSucc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AddBlackListFail, OnBlackListAddFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RemoveBlackListSuc, OnBlackFriendRemoveSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RemoveBlackListFail, OnBlackFriendRemoveFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateFriendInfo, OnUpdateFriendInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RemoveFriendSuc, OnFriendRemoveSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RemoveFriendFail, OnFriendRemoveFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FriendApplication, OnFriendApplicationResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefuseApplicationSuc, OnFriendRefuseSucc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefuseApplicationFail, OnFriendRefuseFail);
		// This handler and several later ones, such as CompleteTeachGuideSuc and GetMyDanceGroup,
		// do not follow the On prefix. When tracing a message, search by its GameMsgType name
		// rather than by a handler naming pattern.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFriendOnlineInfoReuslt, GetFriendOnLineInfoResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FriendApplicationSuc, OnSendFriendApplySuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FriendApplicationFail, OnSendFriendApplyFail);
		// MSG_S2C_AddBlackFriendFail and MSG_S2C_AddBlackListFail are separate types registered to
		// separate handlers, OnBlackFriendAddFail and OnBlackListAddFail.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AddBlackFriendFail, OnBlackFriendAddFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_HasBeenRemovedFriend, OnOtherFriendRemove);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_HasBeenRemovedBlackList, OnOtherBlackRemove);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetTempListPlayerInfoSuc, OnTempPlayerSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetTempListPlayerInfoFail, OnTempPlayerFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetBlackListOnlineInfoSuc, OnGetBlackListOnLineSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetBlackListOnlineInfoFail, OnGetBlackListOnLineFail);
		// Public chat and whispers to the player use separate types and handlers. The auto-chat
		// response and auto-chat sync follow as a pair.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CHAT, OnRecvChat);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CHAT_PRIVTOSELF, OnRecvWhisper);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AutoChatResponse, OnAutoSpeechResponse);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncAutoChatInfo, OnSyncAutoChatInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCheckInVipReissue, OnGetSignInVipReissue);
		// The LongActingRecharge types split into info, broadcast and success, each with its own
		// handler.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeInfo, OnGetReChargeInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeBroadcast, OnGetReChargeUser);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeSucess, OnGetReChargeAwardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_GETGOODSRESULT, OnGetGoodsResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_AllGoodsInfo, OnGetAllGoodsResult);
		// Quest messages cover list, state, accept, reward, two kinds of static binary data and
		// state changes. The two static-data types have separate handlers, so each format is read
		// in its own method.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestListResult, OnMsgGetQuestList);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestStateRes, OnMsgGetQuestState);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptQuestResult, OnAcceptQuestResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestRewardResult, OnGetQuestRewardResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendQuestStaticBinData, OnRcvQuestStaticBinData);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendQuestNewStaticBinData, OnRcvQuestNewStaticBinData);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuestStateChanged, OnQuestStateChanged);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FinishedFirstPayment, OnFinishFirstRecharge);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_EnterMallRes, OnEnterMallRemaind);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InviteeNotice, OnInviteeNotice);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InviteeFail, OnInviteeFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CompleteTeachGuideSec, CompleteTeachGuideSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CompleteProcGuideSec, CompleteProcGuideSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SimulateBoxItem, OnSimulateBoxItem);
		// MSG_S2C_SendDanceGroupInfo goes to GetMyDanceGroup, while MSG_S2C_DanceGroupInfo,
		// registered further down, goes to OnGetMyDanceGroupInfo. These are two types with two
		// handlers.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendDanceGroupInfo, GetMyDanceGroup);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterDanceGroupSuccess, EnterDanceGroup);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_KickedOutDanceGroup, DanceGroupKickOut);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ExitDanceGroupResult, QuitDanceGroupRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupRemoved, DanceGroupRemoved);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupBaseInfo, UpdateMyDanceGroupInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AddDanceGroupMember, AddMyDanceGroupMember);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupMember, UpdateMyDanceGroupMember);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RemoveDanceGroupMember, RemoveMyDanceGroupMember);
		// Join requests to the group use their own pair: one handler adds an applicant and one
		// removes an applicant.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyRequestEnterDanceGroup, UpdateApplyMember);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyRemoveRequestEnter, RemoveApplyMember);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestUpgradeGroupResult, DanceGroupUpgrade);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestChangeDanceGroupNameResult, OnChangeNameRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupAnnounce, UpdateDanceGroupAnnounce);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupProfile, UpdateDanceGroupProfile);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InviteDanceGroupMemberResult, OnInviteDanceGroupMemberResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BeInvitedAsDanceGroupMember, OnBeInvitedAsDanceGroupMember);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptDanceGroupMemberInvitationResult, OnAcceptDanceGroupMemberInvitationResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InTimeOnlineReward, OnGetHourlyBasisReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLevelUpRewardInfoRes, OnGetLevelUpReward);
		// Medal messages: one updates a purchase count, and two reward requests come as Suc and
		// Fail pairs, four handlers in all.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateBuyItemGotMedalCurrentCount, OnMsg_UpdateBuyItemGotMedal);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeSpendForMedalRewardSuc, OnMsg_SpendForMedalRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeSpendForMedalRewardFail, OnMsg_SpendForMedalRewardFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestBuyItemGotMedalRewardSuc, OnMsg_BuyItemGotMedalRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestBuyItemGotMedalRewardFail, OnMsg_BuyItemGotMedalRewardFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCoupleApply, OnGetCoupleApply);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCoupleReply, OnGetCoupleReply);
		// MSG_S2C_NotifyBeSeparated and MSG_S2C_NotifyDivorced are both routed to
		// NotifyBeSeparated. Any change to that method changes how both types are handled.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyBeSeparated, NotifyBeSeparated);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, NotifyBeSeparated);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCoupleIntimacy, RefreshCoupleIntimacy);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCoupleTitle, RefreshCoupleTitle);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCoupleName, RefreshCoupleName);
		// The handler name is spelled PerpareWeddingRemind, matching the type name
		// MSG_S2C_NotifyWeddingPerpare.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyWeddingPerpare, PerpareWeddingRemind);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyWeddingStart, StartWedding);
		// The wedding room block mirrors the ordinary room block: enter and quit for self and
		// others, kick, password change, player type and state change, each on its own handler.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterWeddingRoomSuc, EnterWeddingRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitWeddingRoomSuc, QuitWeddingRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterWeddingPlayer, EnterWeddingPlayer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitWeddingPlayer, QuitWeddingPlayer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_KickWeddingPlayerSuc, KickWeddingPlayerSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeWeddingRoomPwdSuc, ChangeWeddingRoomPwd);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SetWeddingPlayerTypeSuc, SetWeddingPlayerType);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyChangeWeddingPlayerType, ChangeWeddingPlayerType);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_WeddingRoomStateChanged, WeddingRoomStateChange);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PlayerMoveTo, OnPlayerMoveResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PlayerMoveType, OnPlayerMoveTypeResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenBoxResult, OnOpenBoxResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenPackageResult, OnOpenPackageResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LevelUpReward, OnLevelUpReward);
		// VIP updates arrive under more than one type: MSG_S2C_UpdateVIPInfo here and
		// MSG_S2C_NotifyRoleVIPInfoChangedNew a few lines below, each with its own handler.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateVIPInfo, OnUpdateVIPInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOpenVipFrom, OnGetOpenVipFrom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestVipExtraRewardRes, OnGetVipExtraReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RoomReward, OnGetRoomEndReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BlessFriendSuc, OnGetBlessFriendReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeEquipItemFail, OnChangeEquipItemFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyRoleVIPInfoChangedNew, OnNotifyRoleVIPInfoChanged);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynExtendItemBinData, OnRevItemStaticData);
		// Plain amusement types go to handlers ending in Normal and GroupAmuse types go to
		// handlers ending in CatWalk. MSG_S2C_AmuseQuitPlayer goes to OnPlayerQuitAmusement, which
		// has neither suffix. MSG_S2C_GroupAmuse_CreateRoomSuc is registered much later, among the
		// TShow types.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CreateAmuseRoomSuc, OnEnterAmusementRoomNormal);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitAmuseRoomSuc, OnQuitAmusementRoomNormal);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_QuitRoomSuc, OnQuitAmusementRoomCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseEnterPlayer, OnPlayerEnterAmusementNormal);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_EnterPlayer, OnPlayerEnterAmusementCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_QuitPlayer, OnPlayerQuitAmusementCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseQuitPlayer, OnPlayerQuitAmusement);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeAmuseRoomInfoSuc, OnChangeAmusementInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmusePromoteHostSuc, OnChangeAmusementHost);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseInviteeNotice, OnBeInvitedAmusement);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseInviteeFail, OnResponseInvitFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DoAmusementActionSuc, OnDoActionSucNormal);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceSuc, OnDoActionSucCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_PosedSuc, OnDoPoseSucCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmusementEventNotic, OnAmusementEvent);
		// Invitation-code binding, inviter info and inviter reward each arrive as Suc and Fail
		// types, six handlers for three requests.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindInvitationCodeSuc, OnBindInvitationInfoSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindInvitationCodeFail, OnBindInvitationInfoFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterInfoSuc, OnGetInvitationInfoSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterInfoFail, OnGetInvitationInfoFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc, OnGetInvitationRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterRewardFail, OnGetInvitationRewardFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpgradeInstanller, OnUpgradeInstanller);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BlackList, OnGetBlackList);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupInfo, OnGetMyDanceGroupInfo);
		// The DanceGroup Tuanhui, activity star and records types form the later dance group
		// block. They come from the server as results or notifications, each with its own handler.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SelectDanceGroupTuanhuiResult, OnSelectDanceGroupTuanhui);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnlockDanceGroupTuanhuiResult, OnUnlockDanceGroupTuanhui);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupActivityStarGetInfoResult, OnDanceGroupActivityStarGetInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupActivityStarAddPowerResult, OnDanceGroupAcitivityAddPower);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupActivityStarAddPowerNotify, DanceGroupActivityAddPowerNotify);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupActivityStarOpenPacketResult, DanceGroupActivityStarOpenPacketResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupGetRecrodsResult, DanceGroupGetRecordsResult);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupAddRecordsNotify, DanceGroupAddRecordsNotify);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupChangeDayNotify, DanceGroupChangeDayNotify);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherAllSignReward, OnFresherAllSignReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnRewardQuest, OnUpdateQuestCount);
		// Live lobby and live room types cover entering, creating, enter-player, enter-audience,
		// quitting, closing and dancer updates. Audition score and voting messages follow.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterLiveLobbyRes, OnEnterLiveLobbyRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CreateLiveRoomSuc, OnCreateLiveRoomSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LiveRoomEnterPlayer, OnLiveRoomEnterPlayer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LiveRoomEnterAudience, OnLiveRoomEnterAudience);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitLiveRoomSuc, OnQuitLiveRoom);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SetDefaultClothStateRes, OnSetDefaultCloth);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CloseLiveRoomSuc, OnCloseLiveRoomSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateLiveRoomDancerSuc, OnUpdateLiveRoomDancer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AntiAddictionTip, OnAntiAddictionTip);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushRatingNotification, OnGetRatingNotification);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMyAuditionScore, OnGetMyAuditionScore);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenVoteSuc, OnUpdateVoteStateSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LiveRoomPrepareAudition, OnLiveLobbyAutoMatch);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMyAuditionScore, OnSyncMyAuditionScore);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DancerVoteInfo, OnDancerVoteInfo);
		// These three HeartBeat-named handlers are registered for partner selection, sweet value
		// and making friends. They are separate from the MSG_ACCOUNT_HeartBeatRequest handled by
		// OnHeartBeatRequest.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EndToSelectPartner, OnSetHeartBeatTeam);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateSweetValue, OnSetHeartBeatMark);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_HeartBeatMakeFriend, OnHeartBeatMakeFriend);
		// UCVIP status and detail requests each have a Suc and a Fail type. Gaining the reward has
		// a Suc type, registered here to OnGetUCVIPExpRewardSuc.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, OnGetUCVIPStateSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardDetailSuc, OnGetUCVIPDetailSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GainUCVIPRewardSuc, OnGetUCVIPExpRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardStatueFail, OnGetUCVIPStateFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardDetailFail, OnGetUCVIPDetailFail);
		// Recompenstate uses three types: request success, data sync and request failure.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRecompenstateSuc, OnGetRecompenstateRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncRecompenstateData, OnSyncRecompenstateData);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRecompenstateFail, OnGetRecompenstateFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoomColor, OnChangeRoomColorSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QueryTimeEggReward, OnQueryTimeEggReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncRoleTimeEggInfo, OnSyncRoleTimeEggInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FindPlayerSetting, OnGetFindPlayer);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoleNameResultNew, OnChangeName);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RechargeRewardsEnableSuc, OnRechargeRewardEnableSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRechargeRewardsRulesSuc, OnRechargeRewardsRulesSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CompleteDanceAniSuc, CompleteDanceAni);
		// Nearby-player lists and first-payment state and rewards each go to separate handlers
		// from the first-recharge handler registered above.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NearbyPlayers, OnGetNearbyPlayers);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FirstPaymentStateChange, OnFirstPaymentStateChange);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFirstPaymentRewardsRes, OnGetFirstRechargeRewards);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllBuff, OnGetAllBuff);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnApplyBuff, OnUnApplyBuff);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetStarRewardSuc, OnGetStarRewardSuc);
		// Lantern and stage types run from here to the themed stage list. They include crystal
		// purchase and recovery, zone and stage info, stage end, lantern requests, rank lists,
		// story and base info, gifted vitality notices and stage skipping.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RubLanternSuc, OnRubLanternRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BuyCrystalSuc, OnBuyCrystalSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CrystalRecover, OnCrystalRecover);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendInstanceZoneInfo, OnGetInstanceZoneInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendZoneStageInfo, OnGetZoneStageInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterStageSuc, OnEnterStageSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LanternStageEnd, OnLanternStageEnd);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLanternRequest, OnGetLanternRequest);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AnswerLanternRequestFail, OnAnswerLanternRequestFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshMyLanternRank, OnRefreshMyLanternRank);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestLanternRankListRes, OnGetMyLanternRank);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestLanternStoryRes, OnGetLanternStory);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestLanternStoryFail, OnGetLanternStoryFail);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLanternBaseInfoResult, OnGetLanternBaseInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GiveVitToFriendNotice, OnGetLanternNewVitNotice);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BuyStageSuc, OnSkipStageSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestMainStageListRes, OnGetMainStageList);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestThemedStageListRes, OnGetThemedStageList);
		// Friend invite refreshes and piece-reward exchange are followed by the cooldown pair: one
		// handler gets the cooldowns, the other updates them.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshFriendInviteInfo, OnRefreshFriendInviteInfo);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ExchangePieceRewardSuc, OnExchangePieceRewardSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCoolDown, OnGetCoolDown);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCoolDown, OnUpdateCoolDown);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendPlayerSetting, OnGetPlayerSettingSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OptionSettingSuc, OnOptionSettingSuc);
		// The login result is registered among MSG_S2C types and is the other MSG_ACCOUNT type in
		// this list.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_ACCOUNT_LoginResult, OnRoleLoginRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SocialShare, OnSocialShare);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ActivitySocialShare, OnActivitySocialShare);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CanSocialShareFirst, OnActivitySocialShareFirst);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AllowCurrencyList, OnGetAllowCurrencyList);
		// DivorceLogic also registered its own messages in the first phase. The divorce-request
		// success type is registered here to a MainLogic handler instead.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, OnRequestDivorceSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ValidChargeDevice, OnValidChargeDevice);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuotaRecharge, OnRefreshQuota);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PlayerDownloading, OnPlayerDownLoadProgress);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshLevel, OnRefreshLevel);
		// MSG_S2C_NewCreateRoomSuc is a distinct type from MSG_S2C_CreateRoomSuc above and has its
		// own handler. The two switch-time types that follow split amusement rooms from ordinary
		// rooms.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NewCreateRoomSuc, OnNewCreateRoomSuc);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SwitchToAmusementRoomTimeBegin, OnSwitchToAmusementRoomTimeBegin);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SwitchToRoomTimeBegin, OnSwitchToRoomTimeBegin);
		// The TShow types, handled by OnCatWalk methods, run to the end of the method. They cover
		// entering, sign-up, teams, cloth groups, the backroom list, the mall best list, replays,
		// fighting phases, loading, scores, rank lists and history.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_EnterRes, OnCatWalkEnter);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestEnemyNameRes, OnCatWalkEnemyName);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestClothCountRes, OnCatWalkClothCount);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestPeriodRewardRes, OnCatWalkPeriodReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestSeasonRewardRes, OnCatWalkSeasonReward);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRewardRes, OnCatWalkGetRewardRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_SignUpRes, OnCatWalkSignUp);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_SignedUp, OnCatWalkCallSignedUp);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestTeamListRes, OnCatWalkTeamList);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_CreateTeamRes, OnCatWalkTeamCreate);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_EnterTeamRes, OnCatWalkTeamEnter);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_ExitTeamRes, OnCatWalkTeamExit);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_KickTeamMemberRes, OnCatWalkTeamKick);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestTeamClothGroupRes, OnCatWalkTeamClothGroup);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestRoleClothGroupsRes, OnCatWalkRoleClothGroup);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShowBackroom_GetListRes, OnSearchResponseCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestMallBestRes, OnCatWalkMallBest);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRecordListRes, OnCatWalkReplayList);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_WaittingNextRound, OnCatWalkWaittingNextRound);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_InsertClothGroupRes, OnCatWalkInsertClothGroupRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_UpdateClothGroupRes, OnCatWalkUpdateClothGroupRes);
		// This GroupAmuse type sits among the TShow registrations but uses the same CatWalk
		// handler naming as the other GroupAmuse types.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GroupAmuse_CreateRoomSuc, OnEnterAmusementRoomCatWalk);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_DeleteClothGroupRes, OnCatWalkDeleteClothGroup);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRecordListCountRes, OnCatWalkGetReplayCountRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_SyncFightTimeRes, OnCatWalkSyncFightTimeRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyEnterBackroom, OnCatWalkNotifyEnterBackroom);
		// The fight phase arrives as separate types: start, end, fight data, loading notice,
		// loading timeout and score notice, then the final result below.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_StartFighting, OnCatWalkStartFighting);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_EndFighting, OnCatWalkEndFighting);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_RequestFightDataRes, OnCatWalkRequestFightDataRes);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyLoading, OnCatWalkNotifyLoading);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_LoadingTimeout, OnCatWalkLoadingTimeout);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyFightScore, OnCatWalkNotifyFightScore);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetRankListRes, OnCatWalkGetRankInfos);
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_GetHistoryRes, OnCatWalkGetHistoryInfos);
		// This is the final registration; the method then returns. A new MainLogic handler needs
		// its own AddNetMsgProcessor line in this method, or must be registered by a feature class
		// in its RegistNetMessage.
		base.NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_TShow_NotifyFightEndResult, OnCatWalkBattleEndResult);
	}
}
