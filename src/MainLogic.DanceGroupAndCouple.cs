/*
 * Handles server messages for timed and level-up rewards, dance group membership and invitations,
 * couple proposals and separation, and wedding reminders. Each handler casts the incoming
 * GameMsgBase to its concrete message type. It then updates shared static state such as
 * MyDanceGroupData, CoupleData or LevelUpRewardData, and reports the result through MsgBoxData
 * entries, chat hints or OK/Yes-No tip boxes. Some notices are deferred: AddTipMsg receives this
 * gameObject and a method name as a string (ShowBeInvitedNotice, ShowSeparateNotic,
 * ShowWeddingRemind) plus a TipInfo that carries the text or parameters that method later reads,
 * so renaming those methods means changing the strings too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Wedding;

public partial class MainLogic : NetMonoBehaviour
{
	// 收到领取每小时的金币奖励
	private void OnGetHourlyBasisReward( GameMsgBase msg )
	{
		// The hour, minute, gold amount and item list all come from this one message.
		PrideLor.Client.Network.Activity.GameMsg_S2C_InTimeOnlineReward temp = (PrideLor.Client.Network.Activity.GameMsg_S2C_InTimeOnlineReward) msg;
		RewardWndParam wndData = new RewardWndParam();
		wndData.m_type = RewardWndType.HourlyBasis;
		// D2 pads each part to two digits, so hour 9 and minute 5 give "09:05"; this string is
		// both the window text and the label passed to AddMsg below.
		wndData.m_str = temp.m_nRewardHour.ToString("D2") + ":" + temp.m_nRewardMinute.ToString("D2");
		wndData.AddMoney( Money_Type.GoldCoin, (uint) temp.m_nRewardMoney );
		wndData.m_rewards = temp.m_RewardItemList;
		// The reward is queued as a message box entry with the ui_reward flag rather than opened
		// directly, so it waits its turn with other queued messages.
		PrideLor.Client.Logic.MsgBox.MsgBoxData.AddMsg(
			PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message, UIFlag.ui_reward, wndData, wndData.m_str); 
	}

	// 领取升级奖励
	private void OnGetLevelUpReward(GameMsgBase msg)
	{
		// The level-up panel is shown only when a current scene exists and has no StageScene
		// component; both a missing scene and a stage scene return early.
		StageScene _StageScene = null;
		if(CSceneBehaviour.Current != null)
		{
			_StageScene = CSceneBehaviour.Current.gameObject.GetComponent<StageScene>();
			if(_StageScene != null)
			{
				// 在舞蹈场景中不显示升级奖励面板
				Debug.Log("In Dance Scene ,Dont Show UI_RewardLevelUp - 1");
				// Every early return in this method also skips PUserLogic.OnLevelUp at the end, so
				// that call happens only outside stage scenes, outside matches and with a main
				// player.
				return;
			}
		}else{
			Debug.Log("In Dance Scene ,Dont Show UI_RewardLevelUp - 2");
			return;
		}

		// A running match also suppresses the panel, even outside a stage scene.
		if(PrideLor.Client.Logic.Room.RoomData.HasInMatch)
		{
			Debug.Log("In Dance Scene ,Dont Show UI_RewardLevelUp - 3");
			return;
		}

        // The main player is needed for the FunUnLockID check below.
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player == null)
        {
            Debug.LogError("MainLogic OnGetLevelUpReward, NewPlayer can not be null.");
            return;
        }

		PrideLor.Client.Network.Activity.GameMsg_S2C_LevelUpRewardInfo remsg = 
			(PrideLor.Client.Network.Activity.GameMsg_S2C_LevelUpRewardInfo) msg;

		// When every money amount is zero, both reward lists are empty and FunUnLockID is zero,
		// nothing is stored or shown. A nonzero FunUnLockID alone is enough to open the panel,
		// even with no rewards.
		if(remsg.m_nCurMoney == 0 
			&& remsg.m_nCurBindMCoin == 0
			&& remsg.m_CurRewardList.Count == 0
			&& remsg.m_nCurVIPMoney == 0
			&& remsg.m_nCurVIPBindMCoin == 0
			&& remsg.m_CurVIPRewardList.Count == 0
			&& player.RoleAttr.FunUnLockID == 0)
		{
		}
		else
		{
			// The reward data goes into the static LevelUpRewardData.m_RewardData, not into
			// ShowUISync, which gets null. It therefore stays stored even when the panel is not
			// opened here.
			PrideLor.Client.Logic.LevelUp.LevelUpRewardData.m_RewardData = new PrideLor.Client.Logic.LevelUp.LevUpRewardParam
			(){
				m_ThisLev = remsg.m_nCurLevel,
				m_ThisLevMoney = remsg.m_nCurMoney,
				m_ThisLevBindMCoin = remsg.m_nCurBindMCoin,
				m_ThisLevReward = remsg.m_CurRewardList,
				m_ThisLevVIPMoney = remsg.m_nCurVIPMoney,
				m_ThisLevVIPBindMCoin = remsg.m_nCurVIPBindMCoin,
				m_ThisLevVIPReward = remsg.m_CurVIPRewardList
			};
					
			// While the level-up effect is playing, the panel is not opened from this handler; the
			// data set above is still kept.
			if(!PrideLor.Client.Logic.LevelUp.LevelUpRewardData.m_IsLevUpEffectPlaying)
			{
				UIMgr.ShowUISync(UIFlag.ui_rewardlevup, null);
			}
		}
		
		// This runs whether or not there were rewards to show, as long as none of the early
		// returns fired.
		PUserLogic.OnLevelUp(remsg.m_nCurLevel);
	}
	
	private void CompleteProcGuideSuc(GameMsgBase msg)
	{
	}
	
	private void CompleteDanceAni(GameMsgBase msg)
	{
		// The flag is set only when a main player exists; otherwise the message is dropped.
		PlayerBase player = CommonLogicData.MainPlayer;
		if(player != null)
		{
			player.RoleAttr.CompleteDanceAni = true;
		}
	}
	
	private void OnSimulateBoxItem(GameMsgBase msg)
	{
		// Builds one OK box listing every simulated item from the box.
		PrideLor.Client.Network.Item.GameMsg_S2C_SimulateBoxItem temp = 
			(PrideLor.Client.Network.Item.GameMsg_S2C_SimulateBoxItem) msg;
		
		string content = string.Empty;
		// m_ItemCount is read with the same index as m_ItemList, so it must hold at least as many
		// entries. An empty list gives an empty tip box.
		int itemCount = temp.m_ItemList.Count;
		for(int i = 0; i < itemCount; i++)
		{
			PrideLor.Client.Network.RewardItemElem elem = temp.m_ItemList[i];
			// Each entry reads "(id,count,Matune)*n" with two trailing spaces; item 1001, count 2,
			// m_nMatune 0, repeated 3 times gives "(1001,2,0)*3  ".
			string item = "(" + elem.m_nItemID.ToString() + "," + elem.m_nCount.ToString() +
				"," + elem.m_nMatune.ToString() + ")*" + temp.m_ItemCount[i].ToString() + "  ";
			content += item;
		}
		
		PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(content, null);
	}
	
	private void GetMyDanceGroup(GameMsgBase msg)
	{
		// Full snapshot of the player's own group: group info first, then members, then pending
		// applicants. The chat hint and title below read MyDanceGroupData only after these
		// updates.
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_SendDanceGroupInfo temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_SendDanceGroupInfo )msg;
		
		// group all info
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateGroupAllInfo(temp.m_GroupInfo );
		
		// member
		List<PrideLor.Client.Network.DanceGroup.DanceGroupMember> memberList = 
			temp.m_DanceGroupMemberList;
		int memberCount = memberList.Count;
		for(int i = 0; i < memberCount; i++)
		{
			// Members are merged one at a time through UpdateMemberInfo, the same call used for
			// single member add and update messages.
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateMemberInfo(memberList[i] );
		}
		
		// apply member
		List<PrideLor.Client.Network.DanceGroup.ApplyMemberInfo> applyList =
			temp.m_ApplyMemberList;
		int applyCount = applyList.Count;
		for(int i = 0; i < applyCount; i++)
		{
			// Pending applicants go through UpdateApplyInfo, the same call used for the single
			// applicant notification.
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateApplyInfo(applyList[i]);
		}
		
		// add chat info
		if(PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyPosition != (byte)DANCE_GROUP_MEMBER_POSITION.TYPE_NORMALMEMBER)
		{
			// Index 0 is left null and the group name goes in index 1 of the tip parameters.
			string[] param = new string[2];
			param[1] = PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_strGroupName;
			string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_EnterGroup", param);
			PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Guild, chatInfo);
		}
		
		// player title
		NewPlayer selfPlayer = (NewPlayer) PrideLor.Client.Logic.CommonLogicData.MainPlayer;
        if (selfPlayer != null)
        {
            if (selfPlayer.RoleTitle != null)
            {
                // Badge and effect are narrowed to byte for the title; the name and position are
                // the values just stored by the updates above.
                selfPlayer.RoleTitle.SetDanceGroup(
                    PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_strGroupName,
                    PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyPosition,
                    (byte)PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_nBadge,
                    (byte)PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_nEffect);
            }
            else
            {
                Debug.LogError("MainLogic GetMyDanceGroup, RoleTitle can not be null.");
            }
        }
        else
        {
            Debug.LogError("MainLogic GetMyDanceGroup, NewPlayer can not be null.");
        }
	}
	
	// 加入舞团
	private void EnterDanceGroup(GameMsgBase msg)
	{
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_EnterDanceGroupSuccess temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_EnterDanceGroupSuccess) msg;
		
		// Only the group id is stored here; the quest broadcast carries 0 and uses
		// DONT_REQUIRE_LISTENER so it still goes out when nothing is subscribed.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupId = temp.m_nGroupID;
		
		PrideLor.Client.Common.Messengers.Messenger<uint>.Broadcast("QuestAddDanceGroup", 0,
			PrideLor.Client.Common.Messengers.MessengerMode.DONT_REQUIRE_LISTENER);
	}
	
	// 退出/解散 舞团
	private void QuitDanceGroupRes(GameMsgBase msg)
    {
        PrideLor.Client.Network.DanceGroup.GameMsg_S2C_ExitDanceGroupResult temp =
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_ExitDanceGroupResult) msg;
        // Result 0 is the only case handled. Any other result leaves the group data unchanged and
        // shows nothing.
        if (temp.m_nResult == 0 )
        {
			// Both the group data and the BigMama data are cleared, the same pair cleared on
			// kick-out and dismissal.
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.RemoveGroupInfo();
			PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.ClearBigMamaInfo();
            
            string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_QuitAlready");
            PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Guild, chatInfo);
        }
    }
	
    private void DanceGroupKickOut( GameMsgBase msg)
    {
        // 被踢出
        string[] param = new string[2];
        // The group name is read before RemoveGroupInfo below, because the kick-out text needs it
        // and it may not survive the removal.
        param[1] = PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.m_MyGroupInfo.m_strGroupName;
        string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_BeKickOut", param);
        PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Guild, chatInfo);

        // Clearing comes after the chat hint so the hint can still use the group name.
        PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.RemoveGroupInfo();
        PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.ClearBigMamaInfo();

    }
    
    private void DanceGroupRemoved( GameMsgBase msg)
    {
        // 被解散
        PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.RemoveGroupInfo();

        // Unlike kick-out, the dismissal text uses no group name, so clearing first does no harm
        // here.
        PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.ClearBigMamaInfo();

        string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_BeDismissed");
        PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Guild, chatInfo);
    }
    
    private void UpdateMyDanceGroupInfo(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupBaseInfo temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupBaseInfo )msg;
		
		// Only the base group info is replaced; members and applicants are left as they are.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateGroupDataInfo(temp.m_MyGroupInfo );
    }
    
    private void UpdateDanceGroupAnnounce(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupAnnounce temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupAnnounce )msg;
		
		// Passes the new announcement straight to the stored group data.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateGroupAnnouncement(temp.m_NewAnnounce );
    }
    
    private void UpdateDanceGroupProfile(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupProfile temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupProfile )msg;
		
		// Passes the new profile straight to the stored group data.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateGroupProfile(temp.m_NewProfile);
    }
    
    private void AddMyDanceGroupMember(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_AddDanceGroupMember temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_AddDanceGroupMember )msg;
		
		// The new member is recorded only while a main player exists; without one the message is
		// ignored.
		PlayerBase selfPlayer = PrideLor.Client.Logic.CommonLogicData.MainPlayer;
		if(selfPlayer != null)
		{
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateMemberInfo(temp.m_MemberInfo );
			
			// The join hint is skipped when the new member is the local player.
			if(!PrideLor.Client.Logic.CommonLogicData.IsMainPlayer(temp.m_MemberInfo.m_nRoleId ))
			{
                string[] param = new string[2];
                // The name is looked up after UpdateMemberInfo, so the new member is already in
                // the list. This hint goes to the lobby channel, not the guild channel.
                param[1] = PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.GetMemberNameById(temp.m_MemberInfo.m_nRoleId);
                string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_MemberEnter", param);
                PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Lobby, chatInfo);
			}
		}
    }

    private void UpdateMyDanceGroupMember(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupMember temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_UpdateDanceGroupMember )msg;
		
		PlayerBase player = PrideLor.Client.Logic.CommonLogicData.MainPlayer;
		if(player != null)
		{
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateMemberInfo(temp.m_MemberInfo );
		}
    }
    
    private void RemoveMyDanceGroupMember(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RemoveDanceGroupMember temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RemoveDanceGroupMember )msg;
		
		// No quit hint is posted when the removed role is the local player.
		if(!PrideLor.Client.Logic.CommonLogicData.IsMainPlayer(temp.m_nRoleID ))
		{
            string[] param = new string[2];
            // The name must be read before RemoveMemberInfo below, or the departed member can no
            // longer be found.
            param[1] = PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.GetMemberNameById(temp.m_nRoleID);
            string chatInfo = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_MemberQuit", param);
            PrideLor.Client.Logic.Chat.ChatData.AddChatHint((byte)ChatChannel.Lobby, chatInfo);
		}
			
		// Removal runs in every case, including when the removed role is the local player.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.RemoveMemberInfo(temp.m_nRoleID);
    }
    
    private void UpdateApplyMember(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_NotifyRequestEnterDanceGroup temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_NotifyRequestEnterDanceGroup )msg;
		
		// The same call serves both the full snapshot and this single new applicant.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpdateApplyInfo(temp.m_ApplyInfo );
    }

    private void RemoveApplyMember(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_NotifyRemoveRequestEnter temp =
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_NotifyRemoveRequestEnter )msg;
		
		// Removes the applicant by role id when the request is withdrawn or handled.
		PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.RemoveApplyInfo(temp.m_nRoleID );
    }
	
	private void DanceGroupUpgrade( GameMsgBase msg)
	{
				
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RequestUpgradeGroupResult temp = (PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RequestUpgradeGroupResult )msg;
		
		// Only result 0 applies the new level and the three new resource caps; other results are
		// ignored.
		if(temp.m_nResult == 0)
		{
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.UpgradeGroupLevel(temp.m_nCurLevel, temp.m_nNewMaxResA, temp.m_nNewMaxResB, temp.m_nNewMaxResC);
		}
	}
    
    private void OnChangeNameRes(GameMsgBase msg)
    {
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RequestChangeDanceGroupNameResult temp =
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_RequestChangeDanceGroupNameResult )msg;
		
		// The new name is applied only when the result is 0.
		if(temp.m_nResult == 0)
		{
			PrideLor.Client.Logic.DanceGroup.MyDanceGroupData.ChangeGroupName(temp.m_strNewName );
		}
    }

    

    private void OnInviteDanceGroupMemberResult(GameMsgBase msg)
	{
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_InviteDanceGroupMemberResult temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_InviteDanceGroupMemberResult )msg;
		
		// An explicit cast of null gives null, so this branch only sees a null message; a message
		// of the wrong type would already have thrown at the cast.
		if(temp != null)
		{
			// Only these three error codes show a tip box; any other value of m_nError shows
			// nothing.
			switch((PrideLor.Client.Network.DanceGroup.EInviteDanceGroupMemberResult )temp.m_nError )
			{
			case PrideLor.Client.Network.DanceGroup.EInviteDanceGroupMemberResult.EInviteDanceGroupMemberResult_InviteeHasGroup:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox( 
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_InviteMemberResult_InviteeHasGroup"),
					null);
				break;
			case PrideLor.Client.Network.DanceGroup.EInviteDanceGroupMemberResult.EInviteDanceGroupMemberResult_MaxCount:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox( 
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_InviteMemberResult_MaxCount"),
					null);
				break;
			case PrideLor.Client.Network.DanceGroup.EInviteDanceGroupMemberResult.EInviteDanceGroupMemberResult_InCD:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox( 
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_InviteMemberResult_InCD"),
					null);
				break;
			}
		}
		else
		{
			Debug.LogError("GameMsg_S2C_InviteDanceGroupMemberResult can't be null !");
		}
	}
	
	private void OnBeInvitedAsDanceGroupMember(GameMsgBase msg)
	{
        // As with the other handlers, null reaches this check only when msg itself is null.
        GameMsg_S2C_BeInvitedAsDanceGroupMember tempMsg = (GameMsg_S2C_BeInvitedAsDanceGroupMember)msg;
        if (tempMsg == null)
        {
            Debug.LogError("GameMsg_S2C_BeInvitedAsDanceGroupMember can't be null !");
            return;
        }

        // The invitation packs inviter name, group name and group id as text into paramYes.
        // ShowBeInvitedNotice later requires exactly these three entries and parses index 2 back
        // into a uint.
        string[] paramYes = new string[3];
        paramYes[0] = tempMsg.m_InviterName;
        paramYes[1] = tempMsg.m_DanceGroupName;
        paramYes[2] = tempMsg.m_DanceGroupId.ToString();

        // The tip text takes the inviter in slot 1 and the group in slot 2, with slot 0 empty;
        // ShowBeInvitedNotice rebuilds the same layout.
        string[] paramInvite = new string[3];
        paramInvite[0] = "";
        paramInvite[1] = paramYes[0];
        paramInvite[2] = paramYes[1];

        PrideLor.Client.Logic.MsgBox.TipInfo tipInfo = new PrideLor.Client.Logic.MsgBox.TipInfo();
        // tips stays empty because the displayed text is passed to AddTipMsg as its label.
        tipInfo.tips = "";
        tipInfo.type = PrideLor.Client.Logic.MsgBox.TipMsgType.DanceGroupInvitationAlert;
        tipInfo.paramYes = paramYes;

        // The entry only queues a notice; the Yes/No box appears when ShowBeInvitedNotice is
        // called by name with this tipInfo.
        PrideLor.Client.Logic.MsgBox.MsgBoxData.AddTipMsg(PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message, PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_BeInvitedContent", paramInvite), tipInfo, gameObject, "ShowBeInvitedNotice");
    }

    private void ShowBeInvitedNotice(object wndData)
    {
        // wndData is expected to be the TipInfo queued by OnBeInvitedAsDanceGroupMember.
        PrideLor.Client.Logic.MsgBox.TipInfo temp = (PrideLor.Client.Logic.MsgBox.TipInfo)wndData;
        if (temp != null)
        {
            // paramYes must be a string[]; any length other than 3 makes the notice do nothing.
            string[] paramYes = (string[])((PrideLor.Client.Logic.MsgBox.TipInfo)wndData).paramYes;
            if (paramYes.Length == 3)
            {

                string[] paramInvite = new string[3];
                paramInvite[0] = "";
                paramInvite[1] = paramYes[0];
                paramInvite[2] = paramYes[1];

                // Yes sends the acceptance with the group id and inviter name; No does nothing, so
                // no refusal is sent to the server.
                PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(
                    PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_BeInvitedContent", paramInvite),
                    PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_AcceptInvitationText"), () =>
                {
                    // UInt32.Parse throws on text that is not a number or does not fit in a uint.
                    // The exception is logged and no acceptance is sent.
                    try
                    {
                        GameMsg_C2S_AcceptDanceGroupMemberInvitation sendMsg = new GameMsg_C2S_AcceptDanceGroupMemberInvitation();
                        sendMsg.m_DanceGroupId = UInt32.Parse(paramYes[2]);
                        sendMsg.m_InviterName = paramYes[0];
                        NetworkMgr.SendMsg(sendMsg);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogException(ex);
                    }
                    return;
                }, () =>
                {
                    return;
                });
            }
        }
    }
	
	private void OnAcceptDanceGroupMemberInvitationResult(GameMsgBase msg)
	{
		PrideLor.Client.Network.DanceGroup.GameMsg_S2C_AcceptDanceGroupMemberInvitationResult temp = 
			(PrideLor.Client.Network.DanceGroup.GameMsg_S2C_AcceptDanceGroupMemberInvitationResult )msg;
		
		if(temp != null)
		{
			// Only these three error codes produce a tip box; any other value of m_nError is
			// ignored.
			switch((PrideLor.Client.Network.DanceGroup.EAcceptDanceGroupMemberResult )temp.m_nError )
			{
			case PrideLor.Client.Network.DanceGroup.EAcceptDanceGroupMemberResult.EAcceptDanceGroupMemberResult_GroupNotExist:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGruop_AcceptInvitationResult_GroupNotExist"),
					null );
				break;
			case PrideLor.Client.Network.DanceGroup.EAcceptDanceGroupMemberResult.EAcceptDanceGroupMemberResult_MaxCount:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_AcceptInvitationResult_MaxCount"),
					null);
				break;
			case PrideLor.Client.Network.DanceGroup.EAcceptDanceGroupMemberResult.EAcceptDanceGroupMemberResult_HasGroup:
				PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(
					PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_AcceptInvitationResult_HasGroup"),
					null);
				break;
			}
		}
		else
		{
			Debug.LogError("GameMsg_S2C_AcceptDanceGroupMemberInvitationResult can't be null !");
		}
	}

    /// 收到求婚请求
    private void OnGetCoupleApply(GameMsgBase msg)
    {
        // A proposal from a role on the local blacklist is refused automatically and never shown.
        PrideLor.Client.Network.Couple.GameMsg_S2C_GetCoupleApply tempMsg = (PrideLor.Client.Network.Couple.GameMsg_S2C_GetCoupleApply)msg;
        bool inBlackList = PrideLor.Client.Logic.Friend.FriendData.IsInBlackList(tempMsg.m_RoleId);

        if (!inBlackList)
        {
            PrideLor.Client.Network.Couple.CoupleApplyResData cCoupleApplyResData = new PrideLor.Client.Network.Couple.CoupleApplyResData();
            // m_IsResult false marks this as an incoming proposal; OnGetCoupleReply uses the same
            // window with true for an answer.
            cCoupleApplyResData.m_IsResult = false;
            cCoupleApplyResData.m_RoleId = tempMsg.m_RoleId;
            cCoupleApplyResData.m_RoleName = tempMsg.m_RoleName;

            PrideLor.Client.Logic.MsgBox.MsgBoxData.AddMsg(
                PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message,
                UIFlag.ui_couple_accept, cCoupleApplyResData, cCoupleApplyResData.m_RoleName);
        }


        // repley 
        else
        {
            // The refusal is sent by a coroutine on this MonoBehaviour, so it stops, and nothing
            // is sent, if the object is disabled or destroyed within the wait.
            StartCoroutine(RefuseCoupleApply(tempMsg));
        }
    }

    IEnumerator RefuseCoupleApply(PrideLor.Client.Network.Couple.GameMsg_S2C_GetCoupleApply applyInfo)
    {
        // The reply is sent three seconds after the proposal arrives, not at once.
        yield return new WaitForSeconds(3);
        // The refusal reason is the text CoupleData returns for code 1.
        PrideLor.Client.Network.NetworkMgr.SendMsg(new PrideLor.Client.Network.Couple.GameMsg_C2S_RefuseCoupleApply()
        {
            m_RoleId = applyInfo.m_RoleId,
            m_Reason = PrideLor.Client.Logic.Couple.CoupleData.GetRefuseReason((byte)1)
        });
    }

    /// 求婚答复
    private void OnGetCoupleReply(GameMsgBase msg)
    {
        // On agreement the couple record is built from the reply and stored with its pair id
        // before the answer window is queued.
        PrideLor.Client.Network.Couple.GameMsg_S2C_GetCoupleReply tempMsg = (PrideLor.Client.Network.Couple.GameMsg_S2C_GetCoupleReply)msg;

        // Update My Couple Info
        if (tempMsg.m_Agree)
        {
            PrideLor.Client.Network.Couple.CoupleInfo cCoupleInfo = new PrideLor.Client.Network.Couple.CoupleInfo();
            cCoupleInfo.m_CoupleRoleId = tempMsg.m_RoleId;
            cCoupleInfo.m_CoupleName = tempMsg.m_RoleName;
            cCoupleInfo.m_CoupleDate = tempMsg.m_CoupleDate;
            cCoupleInfo.m_nSmallRoleId = tempMsg.m_nSmallRoleId;

            PrideLor.Client.Logic.Couple.CoupleData.BeCouple(cCoupleInfo, tempMsg.m_PairId);
        }

        // Propose Answer.
        PrideLor.Client.Network.Couple.CoupleApplyResData cCoupleApplyResData = new PrideLor.Client.Network.Couple.CoupleApplyResData();
        // The answer window is queued whether the reply was yes or no; m_IsAgree and m_Reason tell
        // the window which one it was.
        cCoupleApplyResData.m_IsResult = true;
        cCoupleApplyResData.m_RoleId = tempMsg.m_RoleId;
        cCoupleApplyResData.m_RoleName = tempMsg.m_RoleName;
        cCoupleApplyResData.m_IsAgree = tempMsg.m_Agree;
        cCoupleApplyResData.m_Reason = tempMsg.m_Reason;

        PrideLor.Client.Logic.MsgBox.MsgBoxData.AddMsg(
            PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message,
            UIFlag.ui_couple_accept, cCoupleApplyResData, cCoupleApplyResData.m_RoleName);
    }

    private void NotifyBeSeparated(GameMsgBase msg)
    {
        string strbody = string.Empty;
        string strtitle = string.Empty;

        // The married flag picks between divorce and separation text. Both read the partner name
        // from the current couple info, so both run before BeSeparate.
        if (PrideLor.Client.Logic.Couple.CoupleData.m_MyCoupleInfo.m_HasMarried)
        {
            strtitle = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_DivorceNoticTitle");

            strbody = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_DivorceNotic", new string[]{
                "", 
                PrideLor.Client.Logic.Couple.CoupleData.m_MyCoupleInfo.m_CoupleName});
        }
        else
        {
            strtitle = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_SeparateNoticTitle");

            strbody = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_SeparateNotic", new string[]{
                "", 
                PrideLor.Client.Logic.Couple.CoupleData.m_MyCoupleInfo.m_CoupleName});
        }

        //Show Tip
        PrideLor.Client.Logic.MsgBox.TipInfo tipInfo = new PrideLor.Client.Logic.MsgBox.TipInfo();
        // The body travels in TipInfo.tips and the title is the queue label; ShowSeparateNotic
        // reads the body back.
        tipInfo.tips = strbody;
        tipInfo.type = PrideLor.Client.Logic.MsgBox.TipMsgType.SelfWeddingAlert;
        PrideLor.Client.Logic.MsgBox.MsgBoxData.AddTipMsg(
            PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message,
            strtitle, tipInfo, gameObject, "ShowSeparateNotic");

        // Called only after the notice text has been built, so the text reflects the married flag
        // and partner name from before the separation.
        PrideLor.Client.Logic.Couple.CoupleData.BeSeparate();
    }

    private void ShowSeparateNotic(object wndData)
    {
        // wndData must be a TipInfo; a different object would throw at this cast.
        string strbody = ((PrideLor.Client.Logic.MsgBox.TipInfo)wndData).tips;
        PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(strbody, null);
    }
	
	// 刷新亲密度
	private void RefreshCoupleIntimacy(GameMsgBase msg)
	{
		PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleIntimacy temp = 
			(PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleIntimacy) msg;
		
		// Passes the new intimacy value straight to the couple data.
		PrideLor.Client.Logic.Couple.CoupleData.UpdateIntimacy(temp.m_NewIntimacy);
	}
	
	// 刷新称呼
	private void RefreshCoupleTitle(GameMsgBase msg)
	{	
		PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleTitle temp = 
			(PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleTitle) msg;
		
		// Title and intimacy are updated together in one call.
		PrideLor.Client.Logic.Couple.CoupleData.UpdateCoupleTitle(temp.m_NewTitle, temp.m_NewIntimacy);
	}
	
	// 刷新昵称
	private void RefreshCoupleName(GameMsgBase msg)
	{
		PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleName temp = 
			(PrideLor.Client.Network.Couple.GameMsg_S2C_UpdateCoupleName) msg;
		
		// Passes the new couple name straight to the couple data.
		PrideLor.Client.Logic.Couple.CoupleData.UpdateCoupleName(temp.m_NewName);
	}
	
	// 刷新宣言
	private void UpdateCoupleLoveDeclaration(GameMsgBase msg)
	{
	}

    private void PerpareWeddingRemind(GameMsgBase msg)
    {
        // m_Time 0 means the wedding has ended. Any other value is a wedding date, shown as
        // yyyy-MM-dd along with the line name and room.
        GameMsg_S2C_NotifyWeddingPerpare temp = (GameMsg_S2C_NotifyWeddingPerpare)msg;

        string strbody = string.Empty;
        string strtitle = string.Empty;

        if (temp.m_Time == 0)//婚礼结束提醒
        {
            strbody = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_WeddingEndRemind");
            strtitle = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_WeddingPerpareRemind");
        }
        else
        {
            // m_Time is cast to int before conversion, and only the date part is shown.
            string strTime = PrideLor.Client.Common.CommonFunc.GetDateTimeByInt32From1970(
                (int)temp.m_Time).ToString("yyyy-MM-dd");//转换时间

            // Slot 0 stays empty. The room id is padded to three digits, so room 7 shows as "007".
            strbody = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_Perare", new string[]{
                "",
                strTime,
                temp.m_strLineName, 
                temp.m_RoomId.ToString("D3")});
            // Both branches use the same title text; only the body differs.
            strtitle = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Couple_WeddingPerpareRemind");
        }

        //Show Tip
        PrideLor.Client.Logic.MsgBox.TipInfo tipInfo = new PrideLor.Client.Logic.MsgBox.TipInfo();
        tipInfo.tips = strbody;
        tipInfo.type = PrideLor.Client.Logic.MsgBox.TipMsgType.SelfWeddingAlert;
        // As with the separation notice, the body rides in TipInfo.tips and is shown by
        // ShowWeddingRemind when it is called by name.
        PrideLor.Client.Logic.MsgBox.MsgBoxData.AddTipMsg(
            PrideLor.Client.Logic.MsgBox.MsgBoxInfoType.Message, strtitle, tipInfo, gameObject, "ShowWeddingRemind");
    }

    private void ShowWeddingRemind(object wndData)
    {
        // wndData must be the TipInfo queued by PerpareWeddingRemind; only its tips text is used.
        string strbody = ((PrideLor.Client.Logic.MsgBox.TipInfo)wndData).tips;
        PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(strbody, null);
    }
}
