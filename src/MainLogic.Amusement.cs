/*
 * Server-to-client handlers for MainLogic: each casts the incoming GameMsgBase to its concrete
 * message and passes its fields to static data stores, UI windows or coroutines. Most serve
 * amusement rooms in two variants, normal and cat walk, covering entering, quitting, players
 * joining and leaving, host changes, invitations, and device or pose actions. While
 * AmusementData.m_IsCreatingRoom is set, actions, poses and events are stored in AmusementData
 * lists or m_EventDic instead of being applied to the scene. The rest load quest and item static
 * data, show reward and error tips, fill the blacklist, and route dance group info by where it was
 * requested.
 */
using PrideLor.Client.Amuse;
using PrideLor.Client.Common;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Effect.CScene;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Couple;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Invitee;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Ress;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.Friend;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Quest;
using PrideLor.Client.Network.VIP;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class MainLogic: NetMonoBehaviour
{
    /// <summary>
    /// Builds a bless reward window parameter holding the gold coin amount and the reward list. It
    /// then queues it through MsgBoxData as a message for the reward window, titled with the
    /// Festival_BlessTitle tip.
    /// </summary>
    private void OnGetBlessFriendReward(GameMsgBase msg)
    {
        GameMsg_S2C_BlessFriendSuc gameMsg_S2C_BlessFriendSuc = (GameMsg_S2C_BlessFriendSuc)msg;
        RewardWndParam rewardWndParam = new RewardWndParam();
        rewardWndParam.m_type = RewardWndType.BlessReward;
        rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)gameMsg_S2C_BlessFriendSuc.m_RewardMoney);
        rewardWndParam.m_rewards = gameMsg_S2C_BlessFriendSuc.m_RewardList;
        MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, rewardWndParam, SystemTips.GetTipsContent("Festival_BlessTitle"));
    }
    private void OnChangeEquipItemFail(GameMsgBase msg)
    {
        GameMSG_S2C_ChangeEquipItemFail gameMSG_S2C_ChangeEquipItemFail = (GameMSG_S2C_ChangeEquipItemFail)msg;
        // The tip key is built from the error code; for example, error 3 looks up ItemError_3.
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ItemError_" + gameMSG_S2C_ChangeEquipItemFail.m_nError.ToString()), null);
    }
    private void OnNotifyRoleVIPInfoChanged(GameMsgBase msg)
    {
        GameMSG_S2C_NotifyRoleVIPInfoChanged gameMSG_S2C_NotifyRoleVIPInfoChanged = (GameMSG_S2C_NotifyRoleVIPInfoChanged)msg;
        // Only a null msg takes the skipped path, because an explicit cast of a non-null object of
        // another type throws before this line.
        if (gameMSG_S2C_NotifyRoleVIPInfoChanged != null)
        {
            RoomData.RefreshVIPInfo(gameMSG_S2C_NotifyRoleVIPInfoChanged.m_nRoleID, gameMSG_S2C_NotifyRoleVIPInfoChanged.m_bIsVIP, gameMSG_S2C_NotifyRoleVIPInfoChanged.m_nVIPLevel);
        }
    }
    private void OnRevItemStaticData(GameMsgBase msg)
    {
        GameMsg_S2C_SynExtendItemBinData gameMsg_S2C_SynExtendItemBinData = (GameMsg_S2C_SynExtendItemBinData)msg;
        // The extended item binary data is handed to a new CItemInfoDataLoader through
        // AddDataFromBuffer.
        new CItemInfoDataLoader().AddDataFromBuffer(gameMsg_S2C_SynExtendItemBinData.m_szExtendItemBinData);
    }
    private void OnRcvQuestStaticBinData(GameMsgBase msg)
    {
        GameMsg_S2C_SendQuestStaticBinData gameMsg_S2C_SendQuestStaticBinData = (msg as GameMsg_S2C_SendQuestStaticBinData);
        // Quest static data arrives here as a single buffer and is loaded by a new
        // CQuestDataLoader.
        new CQuestDataLoader().LoadDataFromBuffer(gameMsg_S2C_SendQuestStaticBinData.m_szBinData);
    }
    private void OnRcvQuestNewStaticBinData(GameMsgBase msg)
    {
        GameMsg_S2C_SendQuestNewStaticBinData gameMsg_S2C_SendQuestNewStaticBinData = (msg as GameMsg_S2C_SendQuestNewStaticBinData);
        // The newer quest data can come in several packs; m_bLastPack tells QuestData whether this
        // pack is the final one.
        QuestData.RecvQuestData(gameMsg_S2C_SendQuestNewStaticBinData.m_szBinData, gameMsg_S2C_SendQuestNewStaticBinData.m_bLastPack);
    }
    private void OnQuestStateChanged(GameMsgBase msg)
    {
        GameMsg_S2C_QuestStateChange gameMsg_S2C_QuestStateChange = (msg as GameMsg_S2C_QuestStateChange);
        // Passes the quest id, new state, target data and JSON progress string to QuestData
        // unchanged.
        QuestData.SetQuestState(gameMsg_S2C_QuestStateChange.m_nQuestID, gameMsg_S2C_QuestStateChange.m_nState, gameMsg_S2C_QuestStateChange.m_QuestTargetSend, gameMsg_S2C_QuestStateChange.m_strJsonProgress);
    }
    private void OnEnterAmusementRoomNormal(GameMsgBase msg)
    {
        GameMsg_S2C_RequestCreateAmusementRoomSuc gameMsg_S2C_RequestCreateAmusementRoomSuc = (GameMsg_S2C_RequestCreateAmusementRoomSuc)msg;
        // Room info is stored before the switch coroutine starts, so the room is already known
        // when SwitchToAmusement begins running on the shared main coroutine runner.
        AmusementData.SerializeAmusementRoom(gameMsg_S2C_RequestCreateAmusementRoomSuc.m_RoomInfo);
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToAmusement());
    }
    private void OnEnterAmusementRoomCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_EnterRoomSuc gameMsg_S2C_GroupAmuse_EnterRoomSuc = (GameMsg_S2C_GroupAmuse_EnterRoomSuc)msg;
        // Cat walk rooms send a whole-info block that is first converted with
        // CreateAmusementRoomInfo; the switch is then called directly, not started as a coroutine.
        AmusementData.SerializeAmusementRoom(AmusementRoomInfo.CreateAmusementRoomInfo(gameMsg_S2C_GroupAmuse_EnterRoomSuc.m_wholeInfo));
        SwitchToCatWalkAmusement();
    }
    private void OnQuitAmusementRoomNormal(GameMsgBase msg)
    {
        GameMsg_S2C_QuitAmusementRoomSuc gameMsg_S2C_QuitAmusementRoomSuc = (GameMsg_S2C_QuitAmusementRoomSuc)msg;
        // Normal rooms report the quit type, kicker and hall id, and the quit runs as a coroutine
        // on the main runner.
        MainCoroutine.mainCoroutine.StartCoroutine(AmusementData.QuitNormalAmusementRoom(gameMsg_S2C_QuitAmusementRoomSuc.m_QuitType, gameMsg_S2C_QuitAmusementRoomSuc.m_KickerID, gameMsg_S2C_QuitAmusementRoomSuc.m_HallId));
    }
    private void OnQuitAmusementRoomCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_QuitRoomSuc gameMsg_S2C_GroupAmuse_QuitRoomSuc = (GameMsg_S2C_GroupAmuse_QuitRoomSuc)msg;
        // Cat walk quits carry a numeric destination that is cast to RoomQuitTo before being
        // passed on.
        MainCoroutine.mainCoroutine.StartCoroutine(AmusementData.QuitCatWalkAmusementRoom(gameMsg_S2C_GroupAmuse_QuitRoomSuc.m_nQuitType, gameMsg_S2C_GroupAmuse_QuitRoomSuc.m_nKicker, (RoomQuitTo)gameMsg_S2C_GroupAmuse_QuitRoomSuc.m_nQuitTo));
    }
    private void OnPlayerEnterAmusementNormal(GameMsgBase msg)
    {
        GameMsg_S2C_EnterAmusementPlayer gameMsg_S2C_EnterAmusementPlayer = (GameMsg_S2C_EnterAmusementPlayer)msg;
        // Both room variants add an arriving player through the same EnterAmusementPlayer
        // coroutine; only the message type differs.
        MainCoroutine.mainCoroutine.StartCoroutine(AmusementData.EnterAmusementPlayer(gameMsg_S2C_EnterAmusementPlayer.m_PlayerInfo));
    }
    private void OnPlayerEnterAmusementCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_EnterPlayer gameMsg_S2C_GroupAmuse_EnterPlayer = (GameMsg_S2C_GroupAmuse_EnterPlayer)msg;
        MainCoroutine.mainCoroutine.StartCoroutine(AmusementData.EnterAmusementPlayer(gameMsg_S2C_GroupAmuse_EnterPlayer.m_playerInfo));
    }
    private void OnPlayerQuitAmusementCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_QuitPlayer gameMsg_S2C_GroupAmuse_QuitPlayer = (msg as GameMsg_S2C_GroupAmuse_QuitPlayer);
        // Cat walk departures only remove the player; no item state or host handling is done here.
        AmusementData.QuitAmusementPlayer(gameMsg_S2C_GroupAmuse_QuitPlayer.m_nQuitRoleID);
    }
    private void OnPlayerQuitAmusement(GameMsgBase msg)
    {
        GameMsg_S2C_QuitAmusementPlayer gameMsg_S2C_QuitAmusementPlayer = (GameMsg_S2C_QuitAmusementPlayer)msg;
        // The leaver's item use state is cleared before the player is removed.
        AmusementData.RemoveItemUseState(gameMsg_S2C_QuitAmusementPlayer.m_QuitPlayerId);
        AmusementData.QuitAmusementPlayer(gameMsg_S2C_QuitAmusementPlayer.m_QuitPlayerId);
        // A zero m_NewHostId means the host did not change; otherwise the new host is promoted
        // with the room password from the message.
        if (gameMsg_S2C_QuitAmusementPlayer.m_NewHostId != 0u)
        {
            AmusementData.PromoteNewHost(gameMsg_S2C_QuitAmusementPlayer.m_NewHostId, gameMsg_S2C_QuitAmusementPlayer.m_Passward);
        }
    }
    private void OnChangeAmusementInfo(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeAmusementRoomInfoSuc gameMsg_S2C_ChangeAmusementRoomInfoSuc = (GameMsg_S2C_ChangeAmusementRoomInfoSuc)msg;
        // Applies the new room name, password and has-password flag together.
        AmusementData.ChangeAmusementRoomInfo(gameMsg_S2C_ChangeAmusementRoomInfoSuc.m_NewName, gameMsg_S2C_ChangeAmusementRoomInfoSuc.m_NewPwd, gameMsg_S2C_ChangeAmusementRoomInfoSuc.m_HasPwd);
    }
    private void OnChangeAmusementHost(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeAmusementRoomHostSuc gameMsg_S2C_ChangeAmusementRoomHostSuc = (GameMsg_S2C_ChangeAmusementRoomHostSuc)msg;
        // The old host is dismissed before the new one is promoted, so at most one player holds
        // the host role after this handler.
        AmusementData.DismissOldHost(gameMsg_S2C_ChangeAmusementRoomHostSuc.m_OldHostID);
        AmusementData.PromoteNewHost(gameMsg_S2C_ChangeAmusementRoomHostSuc.m_NewHostID, gameMsg_S2C_ChangeAmusementRoomHostSuc.m_RoomPwd);
    }
    private void OnBeInvitedAmusement(GameMsgBase msg)
    {
        GameMsg_S2C_AmusementInviteNotice gameMsg_S2C_AmusementInviteNotice = (GameMsg_S2C_AmusementInviteNotice)msg;
        // An invitation from a blacklisted role is refused at once for that room, with no UI
        // shown.
        bool flag = FriendData.IsInBlackList(gameMsg_S2C_AmusementInviteNotice.m_nInviterId);
        if (flag)
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_AmusementInviteResponse
            {
                m_bAccept = false,
                m_nRoomID = gameMsg_S2C_AmusementInviteNotice.m_nRoomID
            });
        }
        else
        {
            // Otherwise the room and inviter details are copied into an AmusementInviteData and
            // queued as an invite message, titled with the inviter's name.
            AmusementInviteData amusementInviteData = new AmusementInviteData();
            amusementInviteData.m_RoomID = gameMsg_S2C_AmusementInviteNotice.m_nRoomID;
            amusementInviteData.m_RoomName = gameMsg_S2C_AmusementInviteNotice.m_strRoomName;
            amusementInviteData.m_RoleID = gameMsg_S2C_AmusementInviteNotice.m_nInviterId;
            amusementInviteData.m_RoleName = gameMsg_S2C_AmusementInviteNotice.m_strInviterName;
            amusementInviteData.m_IsVIP = gameMsg_S2C_AmusementInviteNotice.m_bIsVIP;
            amusementInviteData.m_VIPLevel = gameMsg_S2C_AmusementInviteNotice.m_nVIPLevel;
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_amusementinvite, amusementInviteData, gameMsg_S2C_AmusementInviteNotice.m_strInviterName);
        }
    }
    private void OnResponseInvitFail(GameMsgBase msg)
    {
        GameMsg_S2C_AmusementInviteResponseFail gameMsg_S2C_AmusementInviteResponseFail = (GameMsg_S2C_AmusementInviteResponseFail)msg;
        // The server's error string is used directly as the tip key.
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(gameMsg_S2C_AmusementInviteResponseFail.m_strError), null);
    }
    /// <summary>
    /// Dispatches on m_ActionType and casts m_Param to the type each branch expects: 6 pose, 7 stop
    /// pose, 1 use item, 2 stop item use, 4 request from another role, 8 time egg gift list, 10
    /// create time egg, 11 open time egg. Other values do nothing.
    /// </summary>
    private void OnDoActionSucNormal(GameMsgBase msg)
    {
        GameMsg_S2C_DoAmusementActionSuc gameMsg_S2C_DoAmusementActionSuc = (GameMsg_S2C_DoAmusementActionSuc)msg;
        if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 6)
        {
            AmusementActionParam_Pose amusementActionParam_Pose = (AmusementActionParam_Pose)gameMsg_S2C_DoAmusementActionSuc.m_Param;
            // While the room is still being created, the parameter is added to m_ActionList
            // instead of being applied to the scene; the same pattern repeats for stop pose, use
            // item and stop item.
            if (AmusementData.m_IsCreatingRoom)
            {
                AmusementData.m_ActionList.Add(amusementActionParam_Pose);
            }
            else
            {
                AmusementData.DoActionPose(amusementActionParam_Pose.m_RoleID, amusementActionParam_Pose.m_PoseAniID);
            }
        }
        else
        {
            if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 7)
            {
                AmusementActionParam_StopPose amusementActionParam_StopPose = (AmusementActionParam_StopPose)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                if (AmusementData.m_IsCreatingRoom)
                {
                    AmusementData.m_ActionList.Add(amusementActionParam_StopPose);
                }
                else
                {
                    AmusementData.StopActionPose(amusementActionParam_StopPose.m_RoleID);
                }
            }
            else
            {
                if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 1)
                {
                    AmusementActionParam_UseItem amusementActionParam_UseItem = (AmusementActionParam_UseItem)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                    // Item use state is recorded before the creating-room check, so it is updated
                    // even when the visual action is only stored.
                    AmusementData.RecordItemUseState(amusementActionParam_UseItem.m_RoleID, amusementActionParam_UseItem.m_ItemIndex);
                    if (AmusementData.m_IsCreatingRoom)
                    {
                        AmusementData.m_ActionList.Add(amusementActionParam_UseItem);
                    }
                    else
                    {
                        AmusementData.DoActionUseItem(amusementActionParam_UseItem.m_RoleID, amusementActionParam_UseItem.m_ItemIndex, amusementActionParam_UseItem.m_PartnerType, amusementActionParam_UseItem.m_Duration, amusementActionParam_UseItem.m_bIsInviter);
                        TimeEggData.SerializeCost(amusementActionParam_UseItem.mListCost);
                    }
                }
                else
                {
                    if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 2)
                    {
                        AmusementActionParam_StopUseItem amusementActionParam_StopUseItem = (AmusementActionParam_StopUseItem)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                        // The use state is removed before the creating-room check, mirroring the
                        // use-item branch.
                        AmusementData.RemoveItemUseState(amusementActionParam_StopUseItem.m_RoleID);
                        if (AmusementData.m_IsCreatingRoom)
                        {
                            AmusementData.m_ActionList.Add(amusementActionParam_StopUseItem);
                        }
                        else
                        {
                            AmusementData.StopActionUseItem(amusementActionParam_StopUseItem.m_RoleID);
                        }
                    }
                    else
                    {
                        if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 4)
                        {
                            AmusementActionParam_GetRequest amusementActionParam_GetRequest = (AmusementActionParam_GetRequest)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                            // A request from a blacklisted role is refused by a delayed coroutine;
                            // any other request is queued as a message titled with the requester's
                            // name.
                            bool flag = FriendData.IsInBlackList(amusementActionParam_GetRequest.m_RoleID);
                            if (flag)
                            {
                                base.StartCoroutine(this.RefuseBlackInAmusement(amusementActionParam_GetRequest));
                            }
                            else
                            {
                                MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_amusementinvitedevice, amusementActionParam_GetRequest, amusementActionParam_GetRequest.m_RoleName);
                            }
                        }
                        else
                        {
                            if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 8)
                            {
                                AmusementActionParam_GetTimeEggGiftList amusementActionParam_GetTimeEggGiftList = (AmusementActionParam_GetTimeEggGiftList)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                                // The gift list parameter is handed to TimeEggData as is.
                                TimeEggData.SerilaizeGift(amusementActionParam_GetTimeEggGiftList);
                            }
                            else
                            {
                                if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 10)
                                {
                                    // Looks for other roles on the item the local player occupies;
                                    // nothing happens unless at least one is found.
                                    List<uint> otherPlayerOnItem = AmusementData.GetOtherPlayerOnItem(AmusementData.m_MeItemIndex, AmusementData.m_MeInfo.m_RoleId);
                                    if (otherPlayerOnItem.Count > 0)
                                    {
                                        uint num = otherPlayerOnItem[0];
                                        AmusePartnerType amusePartnerType = AmusePartnerType.None;
                                        // The first other role decides the partner type. For
                                        // example, if that role equals
                                        // m_MyCoupleInfo.m_CoupleRoleId, the type is Lover;
                                        // otherwise it is None.
                                        if (CoupleData.m_MyCoupleInfo != null && CoupleData.m_MyCoupleInfo.m_CoupleRoleId == num)
                                        {
                                            amusePartnerType = AmusePartnerType.Lover;
                                        }
                                        // Plays the Create state for the local player, and
                                        // OnCreateTimeEggEnd runs when it finishes.
                                        AmusementData.DoActionChangeState(AmusementData.m_MeInfo.m_RoleId, AmusementData.m_MeItemIndex, (byte)amusePartnerType, 0f, AmuseActionState.Create, new SceneBehaviourParam.OnFinished(this.OnCreateTimeEggEnd), null);
                                    }
                                }
                                else
                                {
                                    if (gameMsg_S2C_DoAmusementActionSuc.m_ActionType == 11)
                                    {
                                        AmusementActionParam_OpenTimeEgg amusementActionParam_OpenTimeEgg = (AmusementActionParam_OpenTimeEgg)gameMsg_S2C_DoAmusementActionSuc.m_Param;
                                        // Opening is handled only when m_nSelfID is the main
                                        // player.
                                        if (CommonLogicData.IsMainPlayer(amusementActionParam_OpenTimeEgg.m_nSelfID))
                                        {
                                            // Open type 2 shows the reward at once. Open type 1
                                            // first plays the Open animation with the partner and
                                            // passes the parameter to OnShowTimeEggReward as its
                                            // callback argument. Other open types do nothing.
                                            if (amusementActionParam_OpenTimeEgg.m_bOpenType == 2)
                                            {
                                                this.OnShowTimeEggReward(amusementActionParam_OpenTimeEgg);
                                            }
                                            else
                                            {
                                                if (amusementActionParam_OpenTimeEgg.m_bOpenType == 1)
                                                {
                                                    List<uint> otherPlayerOnItem2 = AmusementData.GetOtherPlayerOnItem(AmusementData.m_MeItemIndex, amusementActionParam_OpenTimeEgg.m_nSelfID);
                                                    // With no other role on the item, neither the
                                                    // animation nor the reward window is shown.
                                                    if (otherPlayerOnItem2.Count > 0)
                                                    {
                                                        uint num2 = otherPlayerOnItem2[0];
                                                        AmusePartnerType amusePartnerType2 = AmusePartnerType.None;
                                                        if (CoupleData.m_MyCoupleInfo != null && CoupleData.m_MyCoupleInfo.m_CoupleRoleId == num2)
                                                        {
                                                            amusePartnerType2 = AmusePartnerType.Lover;
                                                        }
                                                        AmusementData.DoActionChangeState(amusementActionParam_OpenTimeEgg.m_nSelfID, AmusementData.m_MeItemIndex, (byte)amusePartnerType2, 0f, AmuseActionState.Open, new SceneBehaviourParam.OnFinished(this.OnShowTimeEggReward), amusementActionParam_OpenTimeEgg);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Cat walk device actions use m_bLeave to choose start or stop. During room creation, the
    /// whole message is added to m_ActionListCatWalk in both cases.
    /// </summary>
    private void OnDoActionSucCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_DoDeviceSuc gameMsg_S2C_GroupAmuse_DoDeviceSuc = (GameMsg_S2C_GroupAmuse_DoDeviceSuc)msg;
        if (!gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_bLeave)
        {
            AmusementData.RecordItemUseState(gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nRoleID, gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nDeviceID);
            if (AmusementData.m_IsCreatingRoom)
            {
                AmusementData.m_ActionListCatWalk.Add(gameMsg_S2C_GroupAmuse_DoDeviceSuc);
            }
            else
            {
                // Cat walk devices start with partner type 0, duration 0 and no inviter flag.
                AmusementData.DoActionUseItem(gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nRoleID, gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nDeviceID, 0, 0f, false);
            }
        }
        else
        {
            AmusementData.RemoveItemUseState(gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nRoleID);
            if (AmusementData.m_IsCreatingRoom)
            {
                AmusementData.m_ActionListCatWalk.Add(gameMsg_S2C_GroupAmuse_DoDeviceSuc);
            }
            else
            {
                AmusementData.StopActionUseItem(gameMsg_S2C_GroupAmuse_DoDeviceSuc.m_nRoleID);
            }
        }
    }
    private void OnDoPoseSucCatWalk(GameMsgBase msg)
    {
        GameMsg_S2C_GroupAmuse_PosedSuc gameMsg_S2C_GroupAmuse_PosedSuc = (GameMsg_S2C_GroupAmuse_PosedSuc)msg;
        // A pose id of 0 means stop posing; any other id plays that pose. Both cases store the
        // whole message in m_PoseListCatWalk while the room is being created.
        if (gameMsg_S2C_GroupAmuse_PosedSuc.m_nPoseID != 0)
        {
            if (AmusementData.m_IsCreatingRoom)
            {
                AmusementData.m_PoseListCatWalk.Add(gameMsg_S2C_GroupAmuse_PosedSuc);
            }
            else
            {
                AmusementData.DoActionPose(gameMsg_S2C_GroupAmuse_PosedSuc.m_nRoleID, gameMsg_S2C_GroupAmuse_PosedSuc.m_nPoseID);
            }
        }
        else
        {
            if (AmusementData.m_IsCreatingRoom)
            {
                AmusementData.m_PoseListCatWalk.Add(gameMsg_S2C_GroupAmuse_PosedSuc);
            }
            else
            {
                AmusementData.StopActionPose(gameMsg_S2C_GroupAmuse_PosedSuc.m_nRoleID);
            }
        }
    }
    private IEnumerator RefuseBlackInAmusement(AmusementActionParam_GetRequest param)
    {
        // The refusal is sent 3 seconds after the request arrives, not at once.
        yield return new WaitForSeconds(3f);
        AmusementActionParam_Response amusementActionParam_Response = new AmusementActionParam_Response();
        amusementActionParam_Response.m_Accept = false;
        amusementActionParam_Response.m_RoleID = param.m_RoleID;
        // The response carries the requester's role id and item index, so the server can match it
        // to that request.
        amusementActionParam_Response.m_ItemIndex = param.m_ItemIndex;
        NetworkMgr.SendMsg(new GameMsg_C2S_DoAmusementAction
        {
            m_ActionType = amusementActionParam_Response.ActionType,
            m_Param = amusementActionParam_Response
        });
        yield break;
    }
    private void OnCreateTimeEggEnd(object o)
    {
        // After the create animation ends, a stop-use-item action with default field values is
        // sent; the callback argument is not used.
        AmusementActionParam_StopUseItem stop = new AmusementActionParam_StopUseItem();
        NetworkMgr.SendMsg(new GameMsg_C2S_DoAmusementAction
        {
            m_ActionType = stop.ActionType,
            m_Param = stop
        });
    }
    /// <summary>
    /// Reached directly for open type 2 and as the animation callback for open type 1; in both
    /// cases o is an AmusementActionParam_OpenTimeEgg.
    /// </summary>
    private void OnShowTimeEggReward(object o)
    {
        AmusementActionParam_OpenTimeEgg amusementActionParam_OpenTimeEgg = (AmusementActionParam_OpenTimeEgg)o;
        // A time egg with words opens the message window, which receives the whole parameter;
        // otherwise the reward window is built here.
        if (amusementActionParam_OpenTimeEgg.m_strWords.Length > 0)
        {
            UIMgr.ShowUISync(UIFlag.ui_timeeggmessage, amusementActionParam_OpenTimeEgg);
        }
        else
        {
            TimeEggRewardWndParam timeEggRewardWndParam = new TimeEggRewardWndParam();
            if (amusementActionParam_OpenTimeEgg != null)
            {
                timeEggRewardWndParam.m_type = (OpenEggType)amusementActionParam_OpenTimeEgg.m_bOpenType;
                timeEggRewardWndParam.m_str = amusementActionParam_OpenTimeEgg.m_strPartnerName;
                // The money shown is the sum of both parts; for example, extra 50 plus fixed 100
                // gives 150.
                timeEggRewardWndParam.m_money = amusementActionParam_OpenTimeEgg.m_nExtraMoneyReward + amusementActionParam_OpenTimeEgg.m_nFixedMoneyReward;
                timeEggRewardWndParam.m_CoupleId = amusementActionParam_OpenTimeEgg.m_nPartnerID;
                // Fixed rewards go into m_rewards before extra rewards; gift rewards go separately
                // into m_extraRewards.
                for (int i = 0; i < amusementActionParam_OpenTimeEgg.m_listFixedReward.Count; i++)
                {
                    timeEggRewardWndParam.m_rewards.Add(amusementActionParam_OpenTimeEgg.m_listFixedReward[i]);
                }
                for (int j = 0; j < amusementActionParam_OpenTimeEgg.m_listExtraReward.Count; j++)
                {
                    timeEggRewardWndParam.m_rewards.Add(amusementActionParam_OpenTimeEgg.m_listExtraReward[j]);
                }
                for (int k = 0; k < amusementActionParam_OpenTimeEgg.m_listGiftReward.Count; k++)
                {
                    timeEggRewardWndParam.m_extraRewards.Add(amusementActionParam_OpenTimeEgg.m_listGiftReward[k]);
                }
            }
            UIMgr.ShowUISync(UIFlag.ui_timeeggreward, timeEggRewardWndParam);
        }
    }
    private void OnAmusementEvent(GameMsgBase msg)
    {
        GameMsg_S2C_AmusementEventNotic gameMsg_S2C_AmusementEventNotic = (GameMsg_S2C_AmusementEventNotic)msg;
        // During room creation, events are kept by id in m_EventDic, so a later event with the
        // same id replaces the earlier one.
        if (AmusementData.m_IsCreatingRoom)
        {
            if (AmusementData.m_EventDic.ContainsKey(gameMsg_S2C_AmusementEventNotic.m_EventID))
            {
                AmusementData.m_EventDic[gameMsg_S2C_AmusementEventNotic.m_EventID] = gameMsg_S2C_AmusementEventNotic.m_Param;
            }
            else
            {
                AmusementData.m_EventDic.Add(gameMsg_S2C_AmusementEventNotic.m_EventID, gameMsg_S2C_AmusementEventNotic.m_Param);
            }
        }
        else
        {
            if (CSceneBehaviour.Current != null)
            {
                // Otherwise the parameter goes to the current scene's SetAmusementEvent; if no
                // component handles it, or there is no current scene, the event is dropped.
                CSceneBehaviour.Current.SendMessage("SetAmusementEvent", gameMsg_S2C_AmusementEventNotic.m_Param, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    private void OnBindInvitationInfoSuc(GameMsgBase bMsg)
    {
        // A successful binding shows a fixed invitee reward tip and changes no data here.
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Recruit_InviteeRewardContent"), null);
    }
    private void OnBindInvitationInfoFail(GameMsgBase bMsg)
    {
        GameMsg_S2C_BindInvitationCodeFail gameMsg_S2C_BindInvitationCodeFail = (GameMsg_S2C_BindInvitationCodeFail)bMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(gameMsg_S2C_BindInvitationCodeFail.m_strError), null);
    }
    private void OnGetInvitationInfoSuc(GameMsgBase bMsg)
    {
        GameMsg_S2C_GetInvitationInviterInfoSuc gameMsg_S2C_GetInvitationInviterInfoSuc = (GameMsg_S2C_GetInvitationInviterInfoSuc)bMsg;
        // Recruit data is stored before the recruit window opens, so the window can read it when
        // it appears.
        RecruitData.SerializableRecruit(gameMsg_S2C_GetInvitationInviterInfoSuc);
        UIMgr.ShowUISync(UIFlag.ui_recruit, null);
    }
    private void OnGetInvitationInfoFail(GameMsgBase bMsg)
    {
        GameMsg_S2C_GetInvitationInviterInfoFail gameMsg_S2C_GetInvitationInviterInfoFail = (GameMsg_S2C_GetInvitationInviterInfoFail)bMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(gameMsg_S2C_GetInvitationInviterInfoFail.m_strError), null);
    }
    private void OnGetInvitationRewardSuc(GameMsgBase bMsg)
    {
        GameMsg_S2C_GetInvitationInviterRewardSuc gameMsg_S2C_GetInvitationInviterRewardSuc = (GameMsg_S2C_GetInvitationInviterRewardSuc)bMsg;
        // The reward level is marked HaveReward for the given type before the tip is chosen.
        RecruitRewardType type = (RecruitRewardType)gameMsg_S2C_GetInvitationInviterRewardSuc.m_nType;
        RecruitData.UpdateRewardInfo(type, gameMsg_S2C_GetInvitationInviterRewardSuc.m_nLevel, RecruitRewardFlag.HaveReward);
        // The ALL type shows the accumulate tip and any other type shows the cycle tip; both pass
        // an empty string first and the accumulation count second.
        if (type == RecruitRewardType.RecruitRewardType_ALL)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Recruit_InviteRewardContent_Accumulate", new string[]
			{
				string.Empty,
				gameMsg_S2C_GetInvitationInviterRewardSuc.m_Cmulation.ToString()
			}), null);
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Recruit_InviteRewardContent_Cycle", new string[]
			{
				string.Empty,
				gameMsg_S2C_GetInvitationInviterRewardSuc.m_Cmulation.ToString()
			}), null);
        }
    }
    private void OnGetInvitationRewardFail(GameMsgBase bMsg)
    {
        GameMsg_S2C_GetInvitationInviterRewardFail gameMsg_S2C_GetInvitationInviterRewardFail = (GameMsg_S2C_GetInvitationInviterRewardFail)bMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(gameMsg_S2C_GetInvitationInviterRewardFail.m_strError), null);
    }
    private void OnUpgradeInstanller(GameMsgBase msg)
    {
        // Asks yes or no, showing CommonValue.PackageSize; only a yes triggers the download, since
        // no callback is given for no.
        GameExitControl.ShowYesNoBox(SystemTips.GetTipsContent("UpdateResource_DownTips", new string[]
		{
			string.Empty,
			CommonValue.PackageSize
		}), new Callback(this.OnDownPackageCallBk), null);
    }
    private void OnDownPackageCallBk()
    {
        PAutoUpdateLogic.DownloadPackage();
    }
    private void OnGetBlackList(GameMsgBase msg)
    {
        GameMsg_S2C_BlackList gameMsg_S2C_BlackList = msg as GameMsg_S2C_BlackList;
        // Each role id in the message is added to FriendData's blacklist; an empty list adds
        // nothing but still sets the flag below.
        for (int i = 0; i < gameMsg_S2C_BlackList.m_BlackList.Count; i++)
        {
            FriendData.AddBlackList(gameMsg_S2C_BlackList.m_BlackList[i]);
        }
        // Records that blacklist data has been received.
        this.hasRecBlackData = true;
    }
    private void OnGetMyDanceGroupInfo(GameMsgBase msg)
    {
        GameMsg_S2C_DanceGroupInfo msg_S2C_DanceGroupInfo = msg as GameMsg_S2C_DanceGroupInfo;
        // m_ClickPlace decides where the dance group info goes: 3 sends a TShow enter request, 4
        // switches to amusement with true, and any other value runs _InitMyDanceGroupInfo with the
        // message.
        switch (msg_S2C_DanceGroupInfo.m_ClickPlace)
        {
            case 3:
                {
                    GameMsg_C2S_TShow_Enter ready = new GameMsg_C2S_TShow_Enter();
                    NetworkMgr.SendMsg(ready);
                    break;
                }
            case 4:
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(SwitchToAmusement(true));
                    break;
                }
            default:
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(this._InitMyDanceGroupInfo(msg_S2C_DanceGroupInfo));
                    break;
                }
        }
    }
    private void OnSelectDanceGroupTuanhui(GameMsgBase msg)
    {
        // The raw message is passed on, and MyDanceGroupData does the parsing; the next two
        // handlers follow the same pattern.
        MyDanceGroupData.SerializeDanceGroupTuanhuiLockState(msg);
    }
    private void OnUnlockDanceGroupTuanhui(GameMsgBase msg)
    {
        MyDanceGroupData.SerializeDanceGroupTuanhuiUnlock(msg);
    }
    private void OnDanceGroupActivityStarGetInfo(GameMsgBase msg)
    {
        MyDanceGroupData.SerializeDanceGroupActivityInfo(msg);
    }
}
