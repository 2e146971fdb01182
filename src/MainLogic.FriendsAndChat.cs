/*
 * Client-side handlers for server replies and notices about friends, the blacklist, temporary
 * player lists, chat, recharge, the mall, quests and room invitations. Each handler casts the
 * incoming GameMsgBase to its concrete message type. A direct cast throws on a mismatched type,
 * while the mall handlers use as and skip the message instead. Results go into shared static
 * stores: FriendData, ChatData, MsgBoxData, QuestData, MallGoodsData and ReChargeCumulationData,
 * or onto the main player's attributes. Most failure replies only show the server's error key,
 * resolved through SystemTips, in an OK box.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Invitee;
using PrideLor.Client.Logic.Mall;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network.Chat;
using PrideLor.Client.Network.Friend;
using PrideLor.Client.Network.Lantern;
using PrideLor.Client.Network.Mall;
using PrideLor.Client.Network.Quest;
using UnityEngine;

/// <summary>
/// 网络消息分发器,用于接收消息
/// </summary>
public partial class MainLogic : NetMonoBehaviour
{
    /// <summary>
    /// Handles the server confirming that the local player accepted a friend application. It builds
    /// a FriendInfo from the message and adds it to the friend list, then removes the same role
    /// from the blacklist so the role does not stay in both. It posts a system chat hint and
    /// broadcasts the new friend count on "QuestFriend". A role ID of zero skips all of this and
    /// only logs an error.
    /// </summary>
    private void OnAcceptFriendSuc(GameMsgBase pMsg)
    {
        GameMsg_S2C_AcceptApplicationSuc msg = (GameMsg_S2C_AcceptApplicationSuc)pMsg;
        FriendMsgInfo info = msg.m_FriendInfo;
        if(info.m_nRoleID > 0)
        {
            FriendInfo friend = new FriendInfo();
            friend.SetFriendMsgInfo(info);

            FriendData.AddFriendList(friend);
            FriendData.RemoveFromBlackList(info.m_nRoleID);

            // The tip takes two arguments: the first is left empty and the second is the display
            // name, which FriendData resolves from the role ID together with the name carried in
            // the message.
            string str = SystemTips.GetTipsContent("Fri_AddFriendSuc", new string[]{string.Empty, FriendData.GetFriendDisplayName(info.m_nRoleID, info.m_strName)});
            ChatData.AddChatHint(ChatChannel.System, str);
            // The count is read after the add, so listeners get the updated size;
            // DONT_REQUIRE_LISTENER lets the broadcast go out even when nothing is subscribed.
            Messenger<uint>.Broadcast("QuestFriend", (uint)FriendData.m_FriendList.Count, MessengerMode.DONT_REQUIRE_LISTENER);
        }
        else
        {
            Debug.LogError("Friend Role id can not be negative number.");
        }
    }

    /// <summary>
    /// Failure replies carry an error key, not text; SystemTips turns the key into the content of a
    /// modal OK box.
    /// </summary>
    private void OnAcceptFriendFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_AcceptApplicationFail msg = (GameMsg_S2C_AcceptApplicationFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// Counterpart of OnAcceptFriendSuc for the other side, where the role the local player applied
    /// to has accepted. The steps are the same, but a role ID of zero is ignored without logging.
    /// </summary>
    private void OnNotityHasBeenAcceptedMsg(GameMsgBase pMsg)
    {
        GameMsg_S2C_NotifyHasBeenAccepted msg = (GameMsg_S2C_NotifyHasBeenAccepted)pMsg;

        FriendMsgInfo info = msg.m_FriendInfo;
        if(info.m_nRoleID > 0)
        {
            FriendInfo friend = new FriendInfo();
            friend.SetFriendMsgInfo(info);

            FriendData.AddFriendList(friend);
            FriendData.RemoveFromBlackList(info.m_nRoleID);

            string str = SystemTips.GetTipsContent("Fri_AddFriendSuc", new string[]{string.Empty, FriendData.GetFriendDisplayName(info.m_nRoleID, info.m_strName)});
            ChatData.AddChatHint(ChatChannel.System, str);
            Messenger<uint>.Broadcast("QuestFriend", (uint)FriendData.m_FriendList.Count, MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }

    /// <summary>
    /// The role is added to the blacklist whether or not it was a friend. When it was a friend, it
    /// is also removed from the friend list after the add.
    /// </summary>
    private void OnBlackListAddSucc(GameMsgBase pMsg)
    {
        GameMsg_S2C_AddBlackListSuc msg = (GameMsg_S2C_AddBlackListSuc)pMsg;

        FriendMsgInfo info = msg.m_FriendInfo;
        FriendInfo dataInfo = new FriendInfo();
        dataInfo.SetFriendMsgInfo(info);
        if(FriendData.IsInFriendList(info.m_nRoleID))
        {
            FriendData.AddBlackList(dataInfo);
            FriendData.RemoveFromFriendList(info.m_nRoleID);
        }
        else
        {
            FriendData.AddBlackList(dataInfo);
        }

        // The name here comes from the new FriendInfo, through the overload that takes the object
        // rather than an ID and name.
        string str = SystemTips.GetTipsContent("Fri_AddBlakListSuc", new string[]{string.Empty, FriendData.GetFriendDisplayName(dataInfo)});
        ChatData.AddChatHint(ChatChannel.System, str);
    }

    private void OnBlackListAddFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_AddBlackListFail msg = (GameMsg_S2C_AddBlackListFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// RemoveFromBlackList returns the removed entry, and the chat hint is only posted when that
    /// result is not null.
    /// </summary>
    private void OnBlackFriendRemoveSuc(GameMsgBase pMsg)
    {
        GameMsg_S2C_RemoveBlackListSuc msg = (GameMsg_S2C_RemoveBlackListSuc)pMsg;
        FriendInfo friend = FriendData.RemoveFromBlackList(msg.m_nRoleId);
        if(friend != null)
        {
            string str = SystemTips.GetTipsContent("Fri_RemoveBlackSuc", new string[]{string.Empty, friend.m_strRoleName});
            ChatData.AddChatHint(ChatChannel.System, str);
        }
    }

    private void OnBlackFriendRemoveFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_RemoveBlackListFail msg = (GameMsg_S2C_RemoveBlackListFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// Online status updates arrive as FriendMsgOnlineInfo and go through the same SetFriendMsgInfo
    /// call. UpdateFriendList then merges the result into the existing friend list.
    /// </summary>
    private void OnUpdateFriendInfo(GameMsgBase pMsg)
    {
        GameMsg_S2C_UpdateFriendInfo msg = (GameMsg_S2C_UpdateFriendInfo)pMsg;
        FriendMsgOnlineInfo info = msg.m_FriendInfo;
        FriendInfo friend = new FriendInfo();
        friend.SetFriendMsgInfo(info);
        FriendData.UpdateFriendList(friend);
    }

    /// <summary>
    /// Same pattern as blacklist removal: a chat hint is posted only when RemoveFromFriendList
    /// returned an entry.
    /// </summary>
    private void OnFriendRemoveSuc(GameMsgBase pMsg)
    {
        GameMsg_S2C_RemoveFriendSuc msg = (GameMsg_S2C_RemoveFriendSuc)pMsg;

        FriendInfo friend = FriendData.RemoveFromFriendList(msg.m_nRoleId);
        if(friend != null)
        {
            string str = SystemTips.GetTipsContent("Fri_RemoveBlackSuc", new string[]{string.Empty, friend.m_strRoleName});
            ChatData.AddChatHint(ChatChannel.System, str);
        }
    }

    private void OnFriendRemoveFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_RemoveFriendFail msg = (GameMsg_S2C_RemoveFriendFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// Handles an incoming friend application. It copies the role, name, both call flags and the
    /// VIP fields into a FriendUIAcceptData. It then queues that data in MsgBoxData as a message
    /// for the ui_friend_accept window, labelled with the display name. m_bInsertMsgBox is passed
    /// through unchanged for that window.
    /// </summary>
    private void OnFriendApplicationResult(GameMsgBase pMsg)
    {
        GameMsg_S2C_FriendApplication msg = (GameMsg_S2C_FriendApplication)pMsg;


        FriendUIAcceptData data = new FriendUIAcceptData();
        data.m_nRoleId = msg.m_FriendInfo.m_nRoleID;
        data.m_strRoleName = msg.m_FriendInfo.m_strName;
        data.m_CallBy = msg.m_FriendInfo.m_bCallBy;
        data.m_CallTo = msg.m_FriendInfo.m_bCallTo;
        data.m_bIsVIP = msg.m_FriendInfo.m_bIsVIP;
        data.m_nVIPLevel = msg.m_FriendInfo.m_nVIPLevel;
        data.m_bInsertMsgBox = msg.m_bInsertMsgBox;
        MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_friend_accept, data, FriendData.GetFriendDisplayName(msg.m_FriendInfo.m_nRoleID, msg.m_FriendInfo.m_strName));
    }

    /// <summary>
    /// A successful refusal needs no change on the client, so the body is empty.
    /// </summary>
    private void OnFriendRefuseSucc(GameMsgBase pMsgBase)
    {}

    private void OnFriendRefuseFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_RefuseApplicaionFail msg = (GameMsg_S2C_RefuseApplicaionFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// Loads the friend list in one batch by converting each entry and appending it with
    /// AddFriendList; the list is not cleared here first.
    /// </summary>
    private void GetFriendOnLineInfoResult(GameMsgBase msg)
    {
        GameMsg_S2C_GetFrindInfoListResult recvmsg = (GameMsg_S2C_GetFrindInfoListResult)msg;
        List<FriendMsgOnlineInfo> friendMsgInofList = recvmsg.m_FriendList;
        int num = friendMsgInofList.Count;
        for(int i = 0; i < num; i++)
        {
            FriendInfo friend = new FriendInfo();
            friend.SetFriendMsgInfo(friendMsgInofList[i]);
            FriendData.AddFriendList(friend);
        }
    }

    /// <summary>
    /// Confirms an outgoing application with a chat hint that uses the name the server echoes back.
    /// </summary>
    private void OnSendFriendApplySuc(GameMsgBase msg)
    {
        GameMsg_S2C_SendFriendApplySuc recvMsg = (GameMsg_S2C_SendFriendApplySuc)msg;
        string str = SystemTips.GetTipsContent("Fri_ApplySuc", new string[]{string.Empty, recvMsg.m_strName});
        ChatData.AddChatHint(ChatChannel.System, str);
    }

    private void OnSendFriendApplyFail(GameMsgBase msg)
    {
        GameMsg_S2C_SendFriendApplyFail recvmsg = (GameMsg_S2C_SendFriendApplyFail)msg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(recvmsg.m_strError));
    }

    private void OnBlackFriendAddFail(GameMsgBase pMsg)
    {
        GameMsg_S2C_AddBlackFriendFail msg = (GameMsg_S2C_AddBlackFriendFail)pMsg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(msg.m_strError));
    }

    /// <summary>
    /// Another player removed the local player as a friend. If the role is in the friend list, it
    /// is removed. Otherwise, if it is in the blacklist, the entry stays but its relation type is
    /// reset to None. A role in neither list is ignored.
    /// </summary>
    private void OnOtherFriendRemove(GameMsgBase pMsg)
    {
        GameMsg_S2C_HasBeenRemovedFriend msg = (GameMsg_S2C_HasBeenRemovedFriend)pMsg;
        if(FriendData.IsInFriendList(msg.m_nRoleId))
        {
            FriendData.RemoveFromFriendList(msg.m_nRoleId);
        }
        else if(FriendData.IsInBlackList(msg.m_nRoleId))
        {
            // GetBlackFriend is only reached after IsInBlackList returned true, which is why its
            // result is used without a null check.
            FriendInfo blackFriend = FriendData.GetBlackFriend(msg.m_nRoleId);
            blackFriend.m_bRelationType = (byte)FriendRelationType.None;
        }
    }

    /// <summary>
    /// Same handling as OnOtherFriendRemove, for the other player removing the local player from
    /// their blacklist.
    /// </summary>
    private void OnOtherBlackRemove(GameMsgBase pMsg)
    {
        GameMsg_S2C_HasBeenRemovedBlackList msg = (GameMsg_S2C_HasBeenRemovedBlackList)pMsg;
        if(FriendData.IsInFriendList(msg.m_nRoleId))
        {
            FriendData.RemoveFromFriendList(msg.m_nRoleId);
        }
        else if(FriendData.IsInBlackList(msg.m_nRoleId))
        {
            FriendInfo blackFriend = FriendData.GetBlackFriend(msg.m_nRoleId);
            blackFriend.m_bRelationType = (byte)FriendRelationType.None;
        }
    }

    /// <summary>
    /// Refreshes the chat-mate or play-mate list, depending on m_nListType; any other list type
    /// leaves every entry unused. The loop runs to m_Count, so list must hold at least that many
    /// entries. isMainPlayer tells the update call whether an entry is the local player.
    /// </summary>
    private void OnTempPlayerSuc(GameMsgBase pMsg)
    {
        GameMsg_S2C_GetTempListPlayerOnlineInfoSuc msg = (GameMsg_S2C_GetTempListPlayerOnlineInfoSuc)pMsg;
        for(int i = 0; i < msg.m_Count; i++)
        {
            FriendMsgOnlineInfo info = msg.list[i];
            FriendInfo friend = new FriendInfo();
            friend.SetFriendMsgInfo(info);
            bool isMainPlayer = CommonLogicData.IsMainPlayer(friend.m_nRoleID);
            switch((FriendTempType)msg.m_nListType)
            {
                case FriendTempType.ChatMate:
                    {
                        FriendData.UpdatChatMate(friend, isMainPlayer);
                        break;
                    }
                case FriendTempType.PlayMate:
                    {
                        FriendData.UpdatePlayMate(friend, isMainPlayer);
                        break;
                    }
            }
        }
    }

    private void OnTempPlayerFail(GameMsgBase pMsg)
    {}

    /// <summary>
    /// Each blacklist entry is converted and merged through UpdateBlackList, one at a time.
    /// </summary>
    private void OnGetBlackListOnLineSuc(GameMsgBase pMsg)
    {
        GameMsg_S2C_GetBlackListOnlineInfoSuc msg = (GameMsg_S2C_GetBlackListOnlineInfoSuc)pMsg;
        for(int i = 0; i < msg.m_Count; i++)
        {
            FriendMsgOnlineInfo info = msg.list[i];
            FriendInfo friend = new FriendInfo();
            friend.SetFriendMsgInfo(info);
            FriendData.UpdateBlackList(friend);
        }
    }

    private void OnGetBlackListOnLineFail(GameMsgBase pMsg)
    {}

    /// <summary>
    /// Handles incoming chat. For the private channel, the extra type is set to 0 before the
    /// message is stored, so the check below holds for every private message. Such a message queues
    /// a ui_chat function entry for the sender, unless the sender ID is 0 or the display name is
    /// empty.
    /// </summary>
    private void OnRecvChat(GameMsgBase pMsgBase)
    {
        GameMsg_S2C_Chat msg = (GameMsg_S2C_Chat)pMsgBase;

        if(msg.m_nChannel == (int)ChatChannel.Private)
            msg.m_nExtraType = 0;

        ChatData.AddChat(msg);
        if(msg.m_nChannel == (int)ChatChannel.Private && msg.m_nExtraType == 0)
        {
            uint senderID = msg.m_nSenderRoleID;
            string senderName = FriendData.GetFriendDisplayName(senderID, msg.m_strSenderName);
            if(senderID != 0 && !string.IsNullOrEmpty(senderName))
            {
                ChatWndParam param = new ChatWndParam();
                param.m_RoleId = senderID;
                param.m_Name = senderName;
                param.m_Channel = (ChatChannel)msg.m_nChannel;
                MsgBoxData.AddMsg(MsgBoxInfoType.Function, UIFlag.ui_chat, param, senderName);
            }
        }
    }

    /// <summary>
    /// Stores the two auto speech spacing values from the server in ChatData.
    /// </summary>
    private void OnSyncAutoChatInfo(GameMsgBase msg)
    {
        GameMsg_S2C_SyncAutoChatInfo recvmsg = (GameMsg_S2C_SyncAutoChatInfo)msg;
        ChatData.SetAutoSpeechInfo(recvmsg.m_nAutoSpeechSendSpace, recvmsg.m_nAutoSpeechDoneSpace);
    }

    /// <summary>
    /// On success, ChatData counts one completed speech. On failure, it sends again through
    /// SendAutoInfo, passing the result of ChatUI_Util.ItemExistChecking for item 32002.
    /// </summary>
    private void OnAutoSpeechResponse(GameMsgBase msg)
    {
        GameMsg_S2C_AutoSpeechResponse recvmsg = (GameMsg_S2C_AutoSpeechResponse)msg;
        if(recvmsg.m_bSendSuc)
        {
            ChatData.CompleteOneSpeech();
        }
        else
        {
            ChatData.SendAutoInfo(ChatUI_Util.ItemExistChecking(32002));
        }
    }

    /// <summary>
    /// The server echoes a private message the local player sent. The handler rebuilds it as a
    /// GameMsg_S2C_Chat, with the local player as sender and the message's role as receiver, so
    /// ChatData stores it like other private chat. If there is no main player, the sender fields
    /// stay at their defaults and an error is logged.
    /// </summary>
    private void OnRecvWhisper(GameMsgBase pMsgBase)
    {
        GameMsg_S2C_Chat_Private2Self msg = (GameMsg_S2C_Chat_Private2Self)pMsgBase;
        GameMsg_S2C_Chat newmsg = new GameMsg_S2C_Chat();

        PlayerBase player = CommonLogicData.MainPlayer;
        if(player != null)
        {
            newmsg.m_nSenderRoleID = player.RoleAttr.RoleID;
            newmsg.m_strSenderName = player.RoleAttr.RoleName;
        }
        else
        {
            Debug.LogError("MainLogic OnRecvWhisper, NewPlayer is null. please check it!");
        }

        newmsg.m_nChannel = (int)ChatChannel.Private;
        newmsg.m_nRecivRoleID = msg.m_nRoleID;
        newmsg.m_strRecivRoleName = msg.m_strName;
        newmsg.m_strText = msg.m_strTxt;
        newmsg.m_nClickSex = msg.m_nClickSex;
        // Unlike OnRecvChat, which clears the extra type, this sets it to Whisper; the message box
        // entry below is only queued when the value equals 0.
        newmsg.m_nExtraType = (int)ChatPrivateType.Whisper;
        newmsg.m_bIsVoice = msg.m_bIsVoice;
        newmsg.m_bIsVIP = msg.m_bIsVip;
        newmsg.m_nVIPLevel = msg.m_nVipLev;
        newmsg.m_ClothEffectTransformID = msg.m_ClothEffectTransformID;
        ChatData.AddChat(newmsg);

        if(newmsg.m_nChannel == (int)ChatChannel.Private && newmsg.m_nExtraType == 0)
        {
            uint senderID = newmsg.m_nSenderRoleID;
            string senderName = FriendData.GetFriendDisplayName(senderID, newmsg.m_strSenderName);
            if(senderID != 0 && !string.IsNullOrEmpty(senderName))
            {
                ChatWndParam param = new ChatWndParam();
                param.m_RoleId = senderID;
                param.m_Name = senderName;
                param.m_Channel = (ChatChannel)newmsg.m_nChannel;
                MsgBoxData.AddMsg(MsgBoxInfoType.Function, UIFlag.ui_chat, param, senderName);
            }
        }
    }

    /// <summary>
    /// A VIP sign-in reissue queues a mail function entry with no parameter, labelled by a
    /// MsgBoxConst value.
    /// </summary>
    private void OnGetSignInVipReissue(GameMsgBase msg)
    {
        MsgBoxData.AddMsg(MsgBoxInfoType.Function, UIFlag.ui_mail, null, MsgBoxConst.Function_MailVipReissue);
    }

    /// <summary>
    /// The recharge accumulation info is passed whole to ReChargeCumulationData, as is the user
    /// broadcast in the next handler.
    /// </summary>
    private void OnGetReChargeInfo(GameMsgBase msg)
    {
        GameMsg_S2C_GetLongActingRechargeInfo sendmsg = (GameMsg_S2C_GetLongActingRechargeInfo)msg;
        ReChargeCumulationData.SetReChargeInfo(sendmsg);
    }

    private void OnGetReChargeUser(GameMsgBase msg)
    {
        GameMsg_S2C_GetLongActingRechargeBroadcast recvmsg = (GameMsg_S2C_GetLongActingRechargeBroadcast)msg;
        ReChargeCumulationData.SetReChargeUsers(recvmsg);
    }

    /// <summary>
    /// A claimed recharge reward advances ReChargeCumulationData by one level; the message content
    /// is not read.
    /// </summary>
    private void OnGetReChargeAwardSuc(GameMsgBase msg)
    {
        ReChargeCumulationData.AddLevel();
    }

    /// <summary>
    /// Goods types at or above GoodTypeEnd are dropped before the enum cast. Of the remaining
    /// types, only MallGoodType loads goods, and the others do nothing.
    /// </summary>
    private void OnGetGoodsResult(GameMsgBase msg)
    {
        GameMsg_S2C_MallGoodsInfo recvmsg = msg as GameMsg_S2C_MallGoodsInfo;
        if(recvmsg != null)
        {
            if(recvmsg.nGoodType >= (byte)EnumMallGoodType.GoodTypeEnd)
                return;

            EnumMallGoodType nGoodType = (EnumMallGoodType)recvmsg.nGoodType;
            switch(nGoodType)
            {
                case EnumMallGoodType.MallGoodType:
                    MallGoodsData.Load(recvmsg.aGoodMap);
                    break;
            }
        }
    }

    /// <summary>
    /// Goods can arrive in parts. Each part is loaded, and hasRecMallData is refreshed from
    /// MallGoodsData.IsGoodsLoaded, so it turns true once MallGoodsData reports the load complete.
    /// </summary>
    private void OnGetAllGoodsResult(GameMsgBase msg)
    {
        GameMsg_S2C_AllMallGoodsInfo recvMsg = msg as GameMsg_S2C_AllMallGoodsInfo;
        if(recvMsg != null)
        {
            if(recvMsg != null)
            {
                MallGoodsData.LoadPart(recvMsg);
            }

            hasRecMallData = MallGoodsData.IsGoodsLoaded;
        }
    }

    /// <summary>
    /// The level defaults to 0 when the main player or its attributes are missing;
    /// QuestData.AddQuest then receives the list with that level.
    /// </summary>
    private void OnMsgGetQuestList(GameMsgBase msg)
    {
        GameMsg_S2C_GetQuestList recvmsg = (GameMsg_S2C_GetQuestList)msg;
        ushort level = 0;
        PlayerBase player = CommonLogicData.MainPlayer;
        if(player != null && player.RoleAttr != null)
        {
            level = player.RoleAttr.Level;
        }
        QuestData.AddQuest(recvmsg, level);
    }

    /// <summary>
    /// Each pair in m_QuestState is a quest ID and its state, with the state narrowed to byte
    /// before it is stored.
    /// </summary>
    private void OnMsgGetQuestState(GameMsgBase msg)
    {
        GameMsg_S2C_GetQuestStateRes recvmsg = (GameMsg_S2C_GetQuestStateRes)msg;
        foreach(var state in recvmsg.m_QuestState)
        {
            QuestData.SetQuestState(state.Key, (byte)state.Value);
        }
    }

    /// <summary>
    /// An accepted quest is added through the same AddQuest path, with the level found the same way
    /// as for the quest list.
    /// </summary>
    private void OnAcceptQuestResult(GameMsgBase msg)
    {
        GameMsg_S2C_AcceptQuestResult recvMsg = (GameMsg_S2C_AcceptQuestResult)msg;
        ushort level = 0;
        PlayerBase player = CommonLogicData.MainPlayer;
        if(player != null && player.RoleAttr != null)
        {
            level = player.RoleAttr.Level;
        }
        QuestData.AddQuest(recvMsg, level);
    }

    /// <summary>
    /// Only the success code marks the quest as QuestCompleted; any other result leaves its state
    /// as it was.
    /// </summary>
    private void OnGetQuestRewardResult(GameMsgBase pmsgbase)
    {
        GameMsg_S2C_GetQuestRewardResult recvmsg = (GameMsg_S2C_GetQuestRewardResult)pmsgbase;

        // 0表示领取成功
        if(recvmsg.m_nResult == (ushort)MsgReCode.Success)
        {
            QuestData.SetQuestState(recvmsg.m_nQuestID, (byte)EnumQuestState.QuestCompleted);
        }
    }

    /// <summary>
    /// For a first recharge, builds a FirstRecharge reward parameter holding the gold coin amount,
    /// the bound currency amount and the listed rewards. It queues that parameter as a ui_reward
    /// message labelled with param.m_str, then sets HasFirstReCharge on the main player.
    /// </summary>
    private void OnFinishFirstRecharge(GameMsgBase msg)
    {
        GameMsg_S2C_FinishedFirstPayment recvmsg = (GameMsg_S2C_FinishedFirstPayment)msg;
        if(recvmsg != null)
        {
            RewardWndParam param = new RewardWndParam();
            param.m_type = RewardWndType.FirstRecharge;
            param.AddMoney(Money_Type.GoldCoin, (uint)recvmsg.m_Money);
            param.m_rewards = recvmsg.m_listRewards;
            param.AddMoney(Money_Type.MBbind, (uint)recvmsg.m_Mcoin);
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_reward, param, param.m_str);

            PlayerBase pla = CommonLogicData.MainPlayer;
            if(pla != null)
            {
                pla.RoleAttr.HasFirstReCharge = true;
            }
            else
            {
                Debug.LogError("MainLogic OnFinishFirstRecharge, NewPlayer can not be null.");
            }
        }
    }

    /// <summary>
    /// Stores the mall help text and title sent on entering the mall in MallGoodsData for later
    /// display.
    /// </summary>
    private void OnEnterMallRemaind(GameMsgBase msg)
    {
        GameMsg_S2C_EnterMallRes recvmsg = (GameMsg_S2C_EnterMallRes)msg;
        MallGoodsData.m_strMallHelpContent = recvmsg.m_strMallTip;
        MallGoodsData.m_strMallHelpTitle = recvmsg.m_strMallTipTitle;
    }

    /// <summary>
    /// Marks the teaching guide as complete on the main player, or logs an error when there is no
    /// main player.
    /// </summary>
    private void CompleteTeachGuideSuc(GameMsgBase msg)
    {
        PlayerBase pla = CommonLogicData.MainPlayer;
        if(pla != null)
        {
            pla.RoleAttr.CompleteTeachGuide = true;
        }
        else
        {
            Debug.LogError("MainLogic CompleteTeachGuideSuc, NewPlayer can not be null.");
        }
    }

    /// <summary>
    /// An invitation from a blacklisted inviter is declined at once by sending an InviteeResponse
    /// with m_bAccept false, the room ID and the phone OS. Otherwise, an InviteeData with the room,
    /// song mode, inviter and VIP fields is queued as a ui_invitee message named after the inviter.
    /// </summary>
    private void OnInviteeNotice(GameMsgBase msg)
    {
        GameMsg_S2C_InviteeNotice recvmsg = (GameMsg_S2C_InviteeNotice)msg;
        bool bIsInBlackList = FriendData.IsInBlackList(recvmsg.m_nInviterId);
        if(!bIsInBlackList)
        {
            InviteeData invitee = new InviteeData();
            invitee.RoomID = recvmsg.m_nRoomID;
            invitee.SongMode = (SongMode)recvmsg.m_nSongMode;
            invitee.InviterName = recvmsg.m_strInviterName;
            invitee.RoleId = recvmsg.m_nInviterId;
            invitee.m_bIsVIP = recvmsg.m_bIsVIP;
            invitee.m_nVIPLevel = recvmsg.m_nVIPLevel;

            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_invitee, invitee, recvmsg.m_strInviterName);
        }
        else
        {
            GameMsg_C2S_InviteeResponse msgReq = new GameMsg_C2S_InviteeResponse();
            msgReq.m_bAccept = false;
            msgReq.m_nPhoneOS = (byte)CommonValue.PhoneOS;
            msgReq.m_nRoomID = recvmsg.m_nRoomID;
            NetworkMgr.SendMsg(msgReq);
        }
    }

    /// <summary>
    /// A failed invitation shows the server's error key, resolved through SystemTips, in an OK box.
    /// </summary>
    private void OnInviteeFail(GameMsgBase msg)
    {
        GameMsg_S2C_InviteeFail recvmsg = (GameMsg_S2C_InviteeFail)msg;
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(recvmsg.m_strError));
    }
}
