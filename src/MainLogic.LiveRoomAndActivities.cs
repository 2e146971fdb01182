/*
 * Handles server messages and a few native string callbacks for the main logic: dance group
 * activity and records, live room membership, audition and voting, heart-beat pairing, UC VIP
 * rewards, compensation fund, time eggs, friend search and location, recharge rewards, buffs, and
 * lantern star and crystal state. Most handlers cast the incoming GameMsgBase to its concrete
 * message type and copy its fields into static data holders such as RoomData, LanternData,
 * ChargeData and FriendData. Some then open a reward or tip window directly, or queue one through
 * MsgBoxData. A few chain requests: an enabled recharge reward with no cached rules sends a rules
 * request and waits for the reply that OnRechargeRewardsRulesSuc handles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlayerInfo;
using Protocol.ProtoDefine;
using PrideLor.Client;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.CommonData;
using PrideLor.Client.Data.Scene;
using PrideLor.Client.Data.Label;
using PrideLor.Client.Data.Audio;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Save_Data;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.TimeRemindSetting;
using PrideLor.Client.Data.TimeRemind;
using PrideLor.Client.Data.NewUserProtect;
using PrideLor.Client.Data.Room;
using PrideLor.Client.Data.VIP;
using PrideLor.Client.Data.PreInBishop;
using PrideLor.Client.Data.Activity;
using PrideLor.Client.Data.Activity.SignInActivity;
using PrideLor.Client.Data.Music;
using PrideLor.Client.Data.UCVIP;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Asset;
using PrideLor.Client.Logic.Captcha;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Player;
using PrideLor.Client.Logic.Social;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Rank;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Task;
using PrideLor.Client.Logic.Cutting;
using PrideLor.Client.Logic.Lottory;
using PrideLor.Client.Logic.Achievement;
using PrideLor.Client.Logic.GuesssWord;
using PrideLor.Client.Logic.AntiAddiction;
using PrideLor.Client.Logic.Sales;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Arena;
using PrideLor.Client.Logic.Acting;
using PrideLor.Client.Logic.DailySign;
using PrideLor.Client.Logic.Third;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Logic.PlayerBuff;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Vote;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Network;
using PrideLor.Client.Network.AntiAddictionTip;
using PrideLor.Client.Network.DailySign;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network.Lantern;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.Friend;
using PrideLor.Client.Network.Room;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.Arena;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Mall;
using PrideLor.Client.Network.Message;
using PrideLor.Client.Network.Music;
using PrideLor.Client.Network.Quest;
using PrideLor.Client.Network.Social;
using PrideLor.Client.Network.Wedding;
using PrideLor.Client.Network.StaticData;
using PrideLor.Client.Network.VIP;
using PrideLor.Client.Network.TimeEgg;
using Network = PrideLor.Client.Network;

//------------------------------------------
public partial class MainLogic : NetMonoBehaviour
{	
	#region 网络

	/// <summary>
	/// Set to true only after _InitMyDanceGroupInfo has serialized the group info, which happens
	/// after the main player exists, so it stays false while that coroutine is still waiting.
	/// </summary>
	private bool hasRecMyDanceGroupData = false;

	private void OnDanceGroupAcitivityAddPower(Network.GameMsgBase msg)
	{
		// Hands the raw message to the data holder, which does its own parsing.
		MyDanceGroupData.SerializeDanceGroupActivityAddPower(msg);
    }

	private void DanceGroupActivityAddPowerNotify(Network.GameMsgBase msg)
	{
		// The star level and current power value from the notify overwrite the cached activity
		// state directly.
		var realMsg = (GameMsg_S2C_DanceGroupActivityStarAddPowerNotify)msg;
		MyDanceGroupData.m_activityInfo.m_nStarLevel = realMsg.m_nStarLevel;
		MyDanceGroupData.m_activityInfo.m_nCurrentPowerValue = realMsg.m_nCurrentValue;
	}

	private void DanceGroupActivityStarOpenPacketResult(Network.GameMsgBase msg)
	{
		// Appends the star level whose packet was opened to the activity's opened-packet list.
		var realMsg = (GameMsg_S2C_DanceGroupActivityStarOpenPacketResult)msg;
		MyDanceGroupData.m_activityInfo.m_openPacketList.Add(realMsg.m_nStarLevel);
    }

	private void DanceGroupGetRecordsResult(Network.GameMsgBase msg)
	{
		// Records from a fetch and from a day-change notify go through the same
		// SerializeDanceGroupRecords call, so both resync the record list the same way.
		var realMsg = (GameMsg_S2C_DanceGroupGetRecrodsResult)msg;
		MyDanceGroupData.SerializeDanceGroupRecords(realMsg.m_recordList);
	}

	private void DanceGroupAddRecordsNotify(Network.GameMsgBase msg)
	{
		// Passes the raw notify message through; AddRecord parses it.
		MyDanceGroupData.AddRecord(msg);
	}

	private void DanceGroupChangeDayNotify(Network.GameMsgBase msg)
	{
		var realMsg = (GameMsg_S2C_DanceGroupChangeDayNotify)msg;
		MyDanceGroupData.SerializeDanceGroupRecords(realMsg.m_recordList);
	}

	/// <summary>
	/// Polls once per frame until CommonLogicData.MainPlayer is set, so group data is never
	/// serialized before the main player exists; hasRecMyDanceGroupData is raised only after that.
	/// </summary>
	IEnumerator _InitMyDanceGroupInfo(GameMsg_S2C_DanceGroupInfo msg)
    {
        while (CommonLogicData.MainPlayer == null)
        {
            yield return null;
        }

        MyDanceGroupData.SerializeMyDanceGroup(msg);
        hasRecMyDanceGroupData = true;
    }

    /// {zh-cn 下载apk完毕}
    private void OnPackageDownloaded(string rt)
    {
        // Reports an analytics event, marks the package type Invalid, then logs out with an empty
        // parameter so the client restarts under the new package.
        GlobalFunc.SendUmengEventName("SmallToBig");
        CommonValue.s_PackageType = Package_Type.Invalid; //切换成大版本后还不知道是。
        OnMessageLogout(string.Empty);
    }

    /// {zh-cn 领取首冲活动的所有奖励返回}
    private void OnFresherAllSignReward(Network.GameMsgBase msg)
    {
        // The message content is not read; the rewards come from the locally cached fresher reward
        // data, and nothing is shown when that lookup returns null.
        var Data = AllActivityData.m_FresherRewardDataInfo.GetAllSignReward();
        if(Data != null)
        {
            var getRewardTitlext = SystemTips.GetTipsContent("VipReward_Type_2");
            var getRewardContenttext = SystemTips.GetTipsContent("RewardWithVip_Content");
            // Activity id 2 is passed as a byte into the window parameter together with the title
            // and content tip texts.
            var firstReActivityId = (byte)2;
            var param = new RewardWithVipWndParam(getRewardTitlext, getRewardContenttext, firstReActivityId);
            param.SetReward(Data.m_ListReward);
            UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, param);
        }
	}

	/// {zh-cn 更新未领取任务计数}
	private void OnUpdateQuestCount(Network.GameMsgBase msg)
	{
		var realMsg = msg as GameMsg_S2C_UnRewardQuest;
		QuestData.UpdateNewQuestCount(realMsg.m_nQuestCount);
	}

	private void OnLiveRoomEnterPlayer(Network.GameMsgBase msg)
	{
		// Entering players and entering audience members are both routed through
		// RoomData.LiveRoomEnterPlayer with the message's player info.
		GameMsg_S2C_LiveRoomEnterPlayer realMsg = msg as GameMsg_S2C_LiveRoomEnterPlayer;
		RoomData.LiveRoomEnterPlayer(realMsg.m_PlayerInfo);
	}

	private void OnLiveRoomEnterAudience(Network.GameMsgBase msg)
	{
		GameMsg_S2C_LiveRoomEnterAudience realMsg = msg as GameMsg_S2C_LiveRoomEnterAudience;
		RoomData.LiveRoomEnterPlayer(realMsg.m_PlayerInfo);
	}

	private void OnQuitLiveRoom(Network.GameMsgBase msg)
	{
		// When the quitting role is the local player, the full quit-from-room coroutine runs and
		// the VIP entry effect is unloaded; for any other role only that role's slot, found by
		// room type and position, is removed from room data.
		GameMsg_S2C_QuitLiveRoomSuc realMsg = (GameMsg_S2C_QuitLiveRoomSuc)msg;
		var newPlayer = CommonLogicData.MainPlayer;
		if (newPlayer != null)
		{
			if (newPlayer.RoleAttr.RoleID == realMsg.m_nRoleID)
			{
				// The quit type, destination and kicking role id are cast from raw message fields
				// into the enums that QuitFromRoom expects.
				MainCoroutine.mainCoroutine.StartCoroutine(QuitFromRoom((RoomQuitType)realMsg.m_nQuitType, (RoomQuitTo)realMsg.m_bQuitTo, realMsg.m_nKickRoleID));
				newPlayer.UnloadVIPEnterRoomEffect();
			}
			else
			{
				RoomData.LiveRoomQuitPlayer((RoleRoomType)realMsg.m_RoleRoomType, realMsg.m_nRolePos, realMsg.m_nRoleID);
			}
		}
		else
			Debug.LogError("MainLogic OnQuitLiveRoom, NewPlayer can not be null.");
	}

	private void OnSetDefaultCloth(Network.GameMsgBase msg)
	{
		GameMsg_S2C_SetDefaultClothStateRes realMsg = msg as GameMsg_S2C_SetDefaultClothStateRes;
		// The default-cloth flag is only applied when the server's error text is empty; any other
		// value leaves the current setting unchanged.
		if (realMsg.m_strError == string.Empty)
		{
			RoomData.UseDefaultCloth = realMsg.m_bUseDefaultCloth;
		}
	}

	private void OnCloseLiveRoomSuc(Network.GameMsgBase msg)
	{
		// Closing only moves the room status to Ending; no players are removed here.
		RoomData.RoomStatus = LiveRoomStatus.Ending;
	}

	private void OnUpdateLiveRoomDancer(Network.GameMsgBase msg)
	{
		GameMsg_S2C_UpdateLiveRoomDancerSuc realMsg = msg as GameMsg_S2C_UpdateLiveRoomDancerSuc;
		// Passes the dancer list, the local player's room role (cast to RoleRoomType), whether the
		// local player is the operator, and the audience list in one update.
		RoomData.UpdateLiveRoomPlayer(realMsg.mDancerList, (RoleRoomType)realMsg.mSelfRoomType, realMsg.mIsOperator, realMsg.mAudienceList);
	}

	private void OnMessageSinaWeibo(string strParam)
	{

	}

	private void OnAntiAddictionTip(Network.GameMsgBase msg)
	{
		GameMsg_S2C_AntiAddictionTip realMsg = msg as GameMsg_S2C_AntiAddictionTip;
		ChatData.AddChatHint(ChatChannel.AntiAddiction, realMsg.m_strTipText);
	}

	private void OnAntiAddictionJavaInvoke(string str)
	{
		// Expects fields joined by "&@&" with empty entries dropped, and only the first field is
		// read as the adult flag. For example "1&@&x" stores 1 and sends it; "300&@&x" fails byte
		// parsing (range 0 to 255), and a single field such as "1" fails the length check, so
		// neither stores or sends anything.
		string[] strValue = str.Split(new string[] { "&@&" }, System.StringSplitOptions.RemoveEmptyEntries);
		if(strValue.Length>=2)
		{
			byte adult = 0;
			if(byte.TryParse(strValue[0],out adult))
			{
				ThirdData.Adult = adult;
				// The parsed value is saved locally first and then synced to the server in a
				// GameMsg_C2S_SynAdult message.
				NetworkMgr.SendMsg(new GameMsg_C2S_SynAdult(){m_nAdult = adult});
			}
		}
	}

	private void OnGetRatingNotification(Network.GameMsgBase msg)
	{
	}

    /// {zh-cn 推送通知提示}
    private void OnMessageNoPushNotification()
    {
	}

	private void OnGetMyAuditionScore(Network.GameMsgBase msg)
	{
		GameMsg_S2C_GetMyAuditionScore realMsg = msg as GameMsg_S2C_GetMyAuditionScore;
		// Stores the score together with its refresh time.
		RoomData.UpdateMyAuditionScore(realMsg.m_Score, realMsg.m_ScoreRefreshTime);
	}

	private void OnUpdateVoteStateSuc(Network.GameMsgBase msg)
	{
		GameMsg_S2C_OpenVoteSuc realMsg = msg as GameMsg_S2C_OpenVoteSuc;
		RoomData.UpdateVoteState(realMsg.m_OpenVote);
	}

	private void OnLiveLobbyAutoMatch(Network.GameMsgBase msg)
	{
		GameMsg_S2C_LiveRoomPrepareAudition realMsg = msg as GameMsg_S2C_LiveRoomPrepareAudition;
		// Room info, audition mode and the prepared scene, music, mode, level, check key and stage
		// are all set before the lobby transition starts, so the match coroutine reads a fully
		// prepared room.
		RoomData.Serialize(realMsg.m_RoomInfo);
		RoomData.InAuditionMode = true;
		RoomData.PrepareRoom(true, realMsg.m_nPlayScene, realMsg.m_nPlayMusic, (SongMode)realMsg.m_nPlayMode, (SongLevel)realMsg.m_nPlayLevel, realMsg.m_strCheckKey, realMsg.m_szStage);
		// When no lobby controller exists, the room data is still prepared but no transition is
		// started.
		if (LiveLobbyUI_Ctrl.liveLobbycontrol!=null)
		{
			MainCoroutine.mainCoroutine.StartCoroutine(LiveLobbyUI_Ctrl.liveLobbycontrol.LiveLobbyToMatch(realMsg.m_szStage));
		}
	}

	private void OnSyncMyAuditionScore(Network.GameMsgBase msg)
	{
		GameMsg_S2C_SyncMyAuditionScore realMsg = msg as GameMsg_S2C_SyncMyAuditionScore;
		// Syncs the total score and the per-round score together.
		RoomData.SyncAuditionScore(realMsg.m_TotalScore, realMsg.m_PerScore);
	}

	private void OnDancerVoteInfo(Network.GameMsgBase msg)
	{
        GameMsg_S2C_DancerVoteInfo realMsg = msg as GameMsg_S2C_DancerVoteInfo;
        // Replaces dancer popularity from the vote info list.
        RoomData.SyncDancerHotInfo(realMsg.m_ListPlayerHotInfo);
	}

    private void OnSetHeartBeatTeam(Network.GameMsgBase msg)
    {
        GameMsg_S2C_EndToSelectPartner realMsg = (GameMsg_S2C_EndToSelectPartner)msg;
        // The partner-selection result carries the heart-beat team info that RoomData stores.
        RoomData.SetHeartBeatTeamInfo(realMsg.m_HBTeamInfo);
    }

    private void OnSetHeartBeatMark(Network.GameMsgBase msg)
    {
        GameMsg_S2C_UpdateHeartBeatMark realMsg = (GameMsg_S2C_UpdateHeartBeatMark)msg;
        List<HeartBeatMarkInfo> list = realMsg.m_HeartBeatMarkInfo;
        int count = list.Count;
        // Applies each mark in list order; an empty list changes nothing.
        for (int index = 0; index < count; index++)
        {
            RoomData.SetHeartBeatMark(list[index]);
        }
    }

    private void OnHeartBeatMakeFriend(Network.GameMsgBase msg)
    {
        GameMsg_S2C_HeartBeatMakeFriend realMsg = (GameMsg_S2C_HeartBeatMakeFriend)msg;
        // Copies the partner's id, name, sex and VIP state into a data object and queues it as a
        // message box for the make-friend window, using the partner name as the box text.
        var data = new HeartBeatMakeFriendData();
        data.m_FriendID = realMsg.m_PartnerID;
        data.m_FriendName = realMsg.m_PartnerName;
        data.m_FriendSex = realMsg.m_PartnerSex;
        data.m_IsVip = realMsg.m_PartnerIsVIP;
        data.m_VipLev = realMsg.m_PartnerVIPLev;
        MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_heartbeatmakefriend, data, realMsg.m_PartnerName);
    }

    private void OnGetUCVIPStateSuc(Network.GameMsgBase msg)
    {
        GameMsg_S2C_UCVIPStateSuc realMsg = msg as GameMsg_S2C_UCVIPStateSuc;
        // Stores the state list, then opens the UC VIP reward window with no parameter, so the
        // window reads from UCVIPData.
        UCVIPData.getInstance().Serialize(realMsg.ucvipMsgs);
        UIMgr.ShowUISync(UIFlag.ui_ucvipreward, null);
    }

    private void OnGetUCVIPStateFail(Network.GameMsgBase msg)
    {
        GameMsg_S2C_UCVIPStateFail realMsg = msg as GameMsg_S2C_UCVIPStateFail;
        // The server's error string is used as a tips key and resolved through SystemTips before
        // display.
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(realMsg.errorStr));
    }

    private void OnGetUCVIPDetailSuc(Network.GameMsgBase msg)
    {
        GameMsg_S2C_GetUCVIPRewardDetailSuc realMsg = (GameMsg_S2C_GetUCVIPRewardDetailSuc)msg;

        List<RewardItemElem> itemInfos = realMsg.rewardItems;
        UCVIPData.getInstance().RefreshVIPItem(realMsg.mLevel, realMsg.lowLevel, itemInfos);
        RewardWndParam rewardWndParam = new RewardWndParam();
        //UI上用到的恶心字符串和整数。
        string[] canLevelAndLowLevel = new string[] { realMsg.mLevel + "", realMsg.lowLevel + "" };
        rewardWndParam.m_ReservedData = canLevelAndLowLevel;
        rewardWndParam.m_type = RewardWndType.UCVIPReward;
        rewardWndParam.m_rewards = itemInfos;

        UIMgr.ShowUISync(UIFlag.ui_reward, rewardWndParam);
    }

    private void OnGetUCVIPDetailFail(Network.GameMsgBase msg)
    {
        GameMsg_S2C_GetUCVIPRewardDetailFail realMsg = (GameMsg_S2C_GetUCVIPRewardDetailFail)msg;
        //关闭等待状态
        MsgWaitMgr.StopWaiting();
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(realMsg.errorStr));
    }

    private void OnGetUCVIPExpRewardSuc(Network.GameMsgBase msg)
    {
        GameMsg_S2C_GetUCVIPRewardSuc realMsg = (GameMsg_S2C_GetUCVIPRewardSuc)msg;

        // Marks the rewarded level as Returned so it is no longer offered, then confirms with a
        // fixed tip.
        UCVIPData.getInstance().RefreshVIPItem(realMsg.mLevel, UCVIPRewardStatus.Returned);

        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("UcVIPReward_Already"));
    }

	/// {zh-cn 领取补偿基金返回}
	private void OnGetRecompenstateRes(Network.GameMsgBase msg)
    {
		GameMsg_S2C_GetRecompenstateSuc realMsg = msg as GameMsg_S2C_GetRecompenstateSuc;
        // The open flag is cleared before the null check, so it is reset even if the message is
        // not a GameMsg_S2C_GetRecompenstateSuc.
        RecompenstateData.m_IsOpen = false;
        if (realMsg != null)
        {
			var getRewardTitlext = realMsg.m_strTitle;
            var getRewardContenttext = realMsg.m_strContent;
			RewardWndParam rewardWndParam = new RewardWndParam();
			// The server-supplied title and content reach the reward window through
			// m_ReservedData, in that order.
			string[] titleAndContent = new string[] { getRewardTitlext, getRewardContenttext };
			rewardWndParam.m_type = RewardWndType.Recompenstate;
			// The money amount is cast to uint and added as gold coins next to the item rewards.
			rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)realMsg.m_nMoney);
			rewardWndParam.m_rewards = realMsg.mListReward;
			rewardWndParam.m_ReservedData = titleAndContent;
			UIMgr.ShowUISync(UIFlag.ui_reward, rewardWndParam);
        }
    }

	/// {zh-cn 补偿基金发送数据}
	private void OnSyncRecompenstateData(Network.GameMsgBase msg)
    {
		GameMsg_S2C_SyncRecompenstateData realMsg = msg as GameMsg_S2C_SyncRecompenstateData;
        RecompenstateData.SerializeRecompenstateData(realMsg);
    }

	/// {zh-cn 领取补偿基金失败返回}
    private void OnGetRecompenstateFail(Network.GameMsgBase msg)
    {
        // A failure only clears the open flag; no tip is shown here.
        RecompenstateData.m_IsOpen = false;
    }

    private void OnChangeRoomColorSuc(Network.GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoomColor realMsg = (GameMsg_S2C_ChangeRoomColor)msg;
        // Passes the new room color to RoomData to refresh.
        RoomData.RefreshRoomColor(realMsg.mRoomColor);
    }

    private void OnQueryTimeEggReward(Network.GameMsgBase msg)
    {
        GameMsg_S2C_QueryTimeEggReward realMsg = msg as GameMsg_S2C_QueryTimeEggReward;
        // The whole message is passed to TimeEggData for parsing.
        TimeEggData.LoadReward(realMsg);
    }

    private void OnSyncRoleTimeEggInfo(Network.GameMsgBase msg)
    {
        GameMsg_S2C_SyncRoleTimeEggInfo realMsg = msg as GameMsg_S2C_SyncRoleTimeEggInfo;
        TimeEggData.Serialize(realMsg);
    }

    private void OnGetFindPlayer(Network.GameMsgBase msg)
    {
        var realMsg = msg as GameMsg_S2C_FindPlayer;
        // Both search result levels are replaced together from the reply.
        FriendData.m_SearchFirst = realMsg.m_SearchFirst;
        FriendData.m_DicSearchSecondLevel = realMsg.m_DicSearchSecondLevel;
    }

    private void OnChangeName(Network.GameMsgBase msg)
    {
        var realMsg = (GameMsg_S2C_ChangeRoleName)msg;
        // Name-dependent data in amusement and wedding rooms is updated only when the result code
        // is 0.
        if (realMsg != null && realMsg.m_nRes == 0)
        {
            AmusementData.OnChangeName(realMsg);
            MyWeddingRoomData.OnChangeName(realMsg);
        }
    }

    /// {zh-cn 充值送钱请求成功返回}
    private void OnRechargeRewardEnableSuc(Network.GameMsgBase bMsg)
    {
        GameMsg_S2C_RechargeRewardsEnableSuc msg = (GameMsg_S2C_RechargeRewardsEnableSuc)bMsg;
        //远程活动
        if (msg.m_bRewardOpenFlag)
        {
            if (!ChargeData.InitRewardRuleFlag)
            {
                GameMsg_C2S_GetRechargeRewardsRules sendMsg = new GameMsg_C2S_GetRechargeRewardsRules();
                NetworkMgr.SendMsg(sendMsg);
                // Waits for MSG_S2C_GetRechargeRewardsRulesSuc, which OnRechargeRewardsRulesSuc
                // handles by caching the rules and opening the recharge window.
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetRechargeRewardsRulesSuc);
            }
            else
            {
                UIMgr.ShowUISync(UIFlag.ui_recharge, ChargeData.ChargeRewardRuleList);
            }
        }
        else
        {
            RequestRecharge();
        }
    }

    /// {zh-cn 获取充值送钱规则返回成功}
    private void OnRechargeRewardsRulesSuc(Network.GameMsgBase bMsg)
    {
        GameMsg_S2C_GetRechargeRewardsRulesSuc msg = (GameMsg_S2C_GetRechargeRewardsRulesSuc)bMsg;
        // Caches the rule list in ChargeData, then opens the recharge window with it.
        ChargeData.SerializeChargeRewardRules(msg.m_RuleList);
        UIMgr.ShowUISync(UIFlag.ui_recharge, ChargeData.ChargeRewardRuleList);
    }

    /// {zh-cn 经纬度返回}
    public static void OnUpdateLocation(string location)
    {
        // Expects "x#y"; for example "121.5#31.2" stores x = 121.5 and y = 31.2 and sends them. A
        // null or empty string is ignored without logging, and any other part count such as
        // "1#2#3" logs an error.
        if (!string.IsNullOrEmpty(location))
        {
            string[] xy = location.Split('#');
            if (xy.Length == 2)
            {
                GameMsg_C2S_UpdateLBSPositon msgLBS = new GameMsg_C2S_UpdateLBSPositon();
                bool resultX, resultY;
                // Both parts are parsed straight into the outgoing message's fields; the position
                // is stored and sent only if both parse.
                resultX = float.TryParse(xy[0], out msgLBS.m_fX);
                resultY = float.TryParse(xy[1], out msgLBS.m_fY);
                if (resultX && resultY)
                {
                    FriendData.m_OwnPlayerPostion.x = msgLBS.m_fX;
                    FriendData.m_OwnPlayerPostion.y = msgLBS.m_fY;

                    NetworkMgr.SendMsg(msgLBS);
                }
                else
                {
                    Debug.LogError("LBS get ownPlayer map position error");
                }
            }
            else
            {
                Debug.LogError("LBS get ownPlayer map position error");
            }
        }
    }
    /// {zh-cn 获取玩家经纬度}
    public static string GetMainPlayerPosition()
    {
        // Reaches the current Android activity through UnityPlayer and calls its getJingwei
        // method; the using blocks dispose both Java handles after the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用Android方法
                return jo.Call<string>("getJingwei");
            }
        }
    }

    //-------------------------附近玩家----------------  
    private void OnGetNearbyPlayers(Network.GameMsgBase msg)
    {
        var realMsg = msg as GameMsg_S2C_NearbyPlayers;
        // Replaces the cached nearby player list with the list from the message.
        FriendData.m_nearbyPlayerList = realMsg.m_NearbyPlayers;
    }

    /// {zh-cn 首充奖励状态改变}
    private void OnFirstPaymentStateChange(Network.GameMsgBase bMsg)
    {
        GameMsg_S2C_FirstPaymentStateChange msg = (GameMsg_S2C_FirstPaymentStateChange)bMsg;
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null)
        {
            // The flag is the inverse of the message: an open first-payment reward means the
            // player has not yet recharged, so true in the message stores false.
            player.RoleAttr.HasFirstReCharge = !msg.m_bFirstPaymentRewardsIsOpen;
        }
    }

    /// {zh-cn 首充奖励信息返回}
    private void OnGetFirstRechargeRewards(Network.GameMsgBase bMsg)
    {
        GameMsg_S2C_GetFirstPaymentRewardsRes msg = (GameMsg_S2C_GetFirstPaymentRewardsRes)bMsg;
        ChargeData.SerializeFirstChargeRewardRules(msg.m_RuleList);
        // Clear empties the old list object, so any other holder of that reference also sees it
        // empty, before the field is pointed at the message's list.
        ChargeData.FirstChargeRewardsList.Clear();
        ChargeData.FirstChargeRewardsList = msg.m_listRewards;
    }

    private void OnGetAllBuff(Network.GameMsgBase msg)
    {
        GameMsg_S2C_GetAllBuff realMsg = msg as GameMsg_S2C_GetAllBuff;
        // Replaces buff data from the full list in the message.
        PlayerBuffData.SerializeBuffData(realMsg.m_ListBuffData);
    }

    private void OnUnApplyBuff(Network.GameMsgBase msg)
    {
        GameMsg_S2C_UnApplyBuff realMsg = msg as GameMsg_S2C_UnApplyBuff;
        // The gene id is removed only when the error text is null or empty.
        if (string.IsNullOrEmpty(realMsg.m_strError))
            PlayerBuffData.RemoveGeneId(realMsg.m_GeneId);
    }

    #region 星星兑换奖励返回

    private void OnGetStarRewardSuc(Network.GameMsgBase msg)
    {
        var realMsg = (GameMsg_S2C_GetStarRewardSuc)msg;
		// Marks the reward at the returned index as taken, then queues an animated reward box with
		// the gold coins and item list instead of opening it directly.
		LanternData.GetLanternStarRewardByIndex(realMsg.m_RewardIndex);
        RewardWndParam rewardWndParam = new RewardWndParam();
        rewardWndParam.m_type = RewardWndType.LanternStarRewardGained;
        rewardWndParam.m_PlayAni = true;
        rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)realMsg.m_Money);
        rewardWndParam.m_rewards = realMsg.m_RewardList;
        MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, rewardWndParam, rewardWndParam.m_str);
    }
    #endregion

    #region 擦星星返回

    private void OnRubLanternRewardSuc(Network.GameMsgBase msg)
    {
		var realMsg = (GameMsg_S2C_RubLanternSuc)msg;
        // Stores the remaining star dust count from the reply before queueing the reward box.
        LanternData.m_StarDustCount = realMsg.m_StarDustRemain;
		RewardWndParam rewardWndParam = new RewardWndParam();
		rewardWndParam.m_type = RewardWndType.LanternStarDustReward;
		rewardWndParam.m_PlayAni = true;
		rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)realMsg.m_Money);
		rewardWndParam.m_rewards = realMsg.m_RewardList;
		MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, rewardWndParam, rewardWndParam.m_str);
    }

    #endregion

    #region 买晶须请求网络数据返回

    private void OnBuyCrystalSuc(Network.GameMsgBase msg)
    {
        var realMsg = (GameMsg_S2C_BuyCrystalSuc)msg;
        // Updates the crystal count together with the VIP crystal trade count from the purchase
        // reply.
        LanternData.m_CurCrystalCount = realMsg.m_CurCrystal;
		LanternData.m_CrystalTradeVipCurCount = realMsg.m_CrystalTradeVipCurCount;
    }
    #endregion

    #region 水晶恢复时间
    private void OnCrystalRecover(Network.GameMsgBase msg)
    {
        var realMsg = (GameMsg_S2C_CrystalRecover)msg;
        // Updates the crystal count and the countdown to the next recovery together.
        LanternData.m_CurCrystalCount = realMsg.m_CurCrystal;
        LanternData.m_CrystalCountdown = realMsg.m_Countdown;
    }
    #endregion

    #region 获取副本关信息
    private void OnGetInstanceZoneInfo(Network.GameMsgBase msg)
    {
        var realMsg = (GameMsg_S2C_SendInstanceZoneInfo)msg;
        
        // Zone info is stored even when null; only a non-null zone is scanned for the best stage.
        LanternData.m_CurZoneInfo = realMsg.m_ZoneInfo;
        if (realMsg.m_ZoneInfo != null)
        {
            var stageList = realMsg.m_ZoneInfo.m_StageList;
            for (int i = 0; i < stageList.Count; i++)
            {
                var zoneStage = stageList[i];
                // Only applies while the main plot is chosen and this zone is the player's best
                // zone; every active stage overwrites the best stage, so the last active one in
                // list order wins, e.g. stages 0, 1, 2 with 0 and 1 active give 1.
                if (LanternData.m_IsChooseMainPlot&& LanternData.m_MyBestZone == realMsg.m_ZoneInfo.m_ZoneIndex && zoneStage.m_IsActived)
                {
                    LanternData.m_MyBestStage = zoneStage.m_StageIndex;
                }
            }
        }
    }
    #endregion
    #endregion

}
