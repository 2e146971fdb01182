/*
 * Handles server messages and string callbacks for the lantern stage mode, item cooldowns, player
 * option settings, social sharing, currency, charging and medal activities. Almost every message
 * handler casts the incoming GameMsgBase to one concrete message type and then either writes its
 * fields into static data holders such as LanternData, PlayerSetting, CoolDownData and
 * AllActivityData, or opens a tips box or window. Entering a lantern stage first fills RoomData
 * and then starts LanternToMatch on MainCoroutine, and receiving lantern base info starts
 * SwitchToLanternWorld. The zone-story handlers read LanternData.m_TempParam once and then null
 * it. The switch coroutines run their phases strictly in order, one nested step per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Character;
using PrideLor.Client.Logic.Channel;
using PrideLor.Client.Logic.Character;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Credit;
using PrideLor.Client.Logic.Equipment;
using PrideLor.Client.Logic.FilterCondition;
using PrideLor.Client.Logic.Item;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MediaPlayer;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Message;
using PrideLor.Client.Logic.Message.Chat;
using PrideLor.Client.Logic.Player;
using PrideLor.Client.Logic.PlayRecord;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Ranking;
using PrideLor.Client.Logic.Quest;
using PrideLor.Client.Logic.Round;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.RP;
using PrideLor.Client.Logic.Song;
using PrideLor.Client.Logic.Store;
using PrideLor.Client.Logic.Studio;
using PrideLor.Client.Logic.Studio.InstanceZone;
using PrideLor.Client.Logic.Title;
using PrideLor.Client.Logic.Stage;
using PrideLor.Client.Logic.Magazine;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.FunctionOpen;
using PrideLor.Client.Logic.Fish;
using PrideLor.Client.Logic.GameFunctionRank;
using PrideLor.Client.Logic.Distance;
using PrideLor.Client.Logic.FirstWeek;
using PrideLor.Client.Logic.Movie;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Friend.RoomCard;
using PrideLor.Client.Logic.Question;
using PrideLor.Client.Logic.GameGuide;
using PrideLor.Client.Logic.Vip;
using PrideLor.Client.Logic.Vip.VipExper;
using PrideLor.Client.Logic.Miracle;
using PrideLor.Client.Logic.Collect;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Training;
using PrideLor.Client.Logic.PK;
using PrideLor.Client.Logic.TutorBoard;
using PrideLor.Client.Logic.Lottery;
using PrideLor.Client.Logic.SpGiftMachine;
using PrideLor.Client.Logic.StarUp;
using PrideLor.Client.Logic.DownloadSong;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Stage.ChallengeStage;
using PrideLor.Client.Logic.MiniAdventure;
using PrideLor.Client.Logic.Invite;
using PrideLor.Client.Logic.Share;
using PrideLor.Client.Logic.BuyingTroops;
using PrideLor.Client.Logic.MallActivity;
using PrideLor.Client.Logic.Divorce;
using PrideLor.Client.Logic.BubbleTag;
using PrideLor.Client.Logic.Vote;
using PrideLor.Client.Logic.RankActivity;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.DayHasBegun;
using PrideLor.Client.Logic.CoolDownData;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Common;
using PrideLor.Client.Network.Credit;
using PrideLor.Client.Network.Failure;
using PrideLor.Client.Network.Equipment;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Guide;
using PrideLor.Client.Network.Login;
using PrideLor.Client.Network.Message;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.Quest;
using PrideLor.Client.Network.Studio;
using PrideLor.Client.Network.Studio.InstanceZone;
using PrideLor.Client.Network.Training;
using PrideLor.Client.Network.Vip;
using PrideLor.Client.Network.Stage.Cookie;
using PrideLor.Client.Network.Share;
using PrideLor.Client.Network.Title;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.ChallengeStageNetwork;
using PrideLor.Client.Network.Stage.Grade;
using PrideLor.Client.Network.Divorce;
using PrideLor.Client.Network.RankActivity;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.Lantern;
using PrideLor.Client.Network.UserCenter;
using PrideLor.Client.Platform;
using PrideLor.Client.Tools;
using PrideLor.Client.Data.Animation;
using PrideLor.Client.Logic.GlobalSettingData;
using PrideLor.Client.Logic.Helper;
using PrideLor.Client.Logic.Enum;
using PrideLor.Client.Logic.Common;
using PrideLor.Client.Network.Common.CSNetwork;
using PrideLor.Client.Network.Common.CSNetwork.REST;
using PrideLor.Client.Network.Sharing.RedEnvelope;
using PrideLor.Client.Logic.GameSetting;
using PrideLor.Client.Logic.StarSky;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Event;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Setting;
using REST;
using UnityEngine;




public partial class MainLogic : NetMonoBehaviour {

    /// <summary>
    /// Stores the stage info carried by the message as LanternData.m_CurStageInfo, replacing
    /// whatever stage info was held before.
    /// </summary>
    void OnGetZoneStageInfo(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_SendZoneStageInfo zoneStageInfo = (PrideLor.Client.Network.Lantern.GameMsg_S2C_SendZoneStageInfo)msg;
        LanternData.m_CurStageInfo = zoneStageInfo.m_StageInfo;
    }

    /// <summary>
    /// Order matters here: crystal and stardust counts are stored first, then the room is written
    /// into RoomData and prepared, and only then does the coroutine that moves into the match
    /// start. The room's mode and level arrive as raw numbers and are cast to the SongMode and
    /// SongLevel enums for PrepareRoom.
    /// </summary>
    void OnEnterStageSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_EnterStageSuc enterStage = (PrideLor.Client.Network.Lantern.GameMsg_S2C_EnterStageSuc)msg;
        LanternData.m_CurCrystalCount = enterStage.m_CurCrystalCount;
        LanternData.m_StarDustCount = enterStage.m_StarDustCount;

        RoomData.SerializeLanternRoom(enterStage.m_RoomInfo);
        RoomData.PrepareRoom(false, enterStage.m_RoomInfo.m_SceneID, enterStage.m_RoomInfo.m_SongID,
            (SongMode)enterStage.m_RoomInfo.m_Mode, (SongLevel)enterStage.m_RoomInfo.m_Level, enterStage.m_strCheckKey, enterStage.m_szStage, 0);
        // Runs on MainCoroutine.mainCoroutine rather than on this component, and receives the raw
        // stage bytes from the message, which later go to UIMgr.LoadMatch.
        MainCoroutine.mainCoroutine.StartCoroutine(LanternToMatch(enterStage.m_szStage));
    }

    /// <summary>
    /// Hands the whole end-of-stage message to LanternData, which takes care of unpacking it.
    /// </summary>
    void OnLanternStageEnd(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_LanternStageEnd lanternStageEnd = (PrideLor.Client.Network.Lantern.GameMsg_S2C_LanternStageEnd)msg;
        LanternData.SerializeStageEndData(lanternStageEnd);
    }

    /// <summary>
    /// An invitation from a player on the blacklist is dropped without any reply or notice. Any
    /// other invitation has its zone, stage, inviter and VIP fields copied into a
    /// LanternInviteData, which is queued as a message box for ui_lanterninvite under the inviter's
    /// name.
    /// </summary>
    void OnGetLanternRequest(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_GetLanternRequest getLanternRequest = (PrideLor.Client.Network.Lantern.GameMsg_S2C_GetLanternRequest)msg;

        bool isInBlackList = FriendData.IsInBlackList(getLanternRequest.m_InviterId);

        if (!isInBlackList)
        {
            LanternInviteData inviteData = new LanternInviteData();
            inviteData.m_ZoneName = getLanternRequest.m_ZoneName;
            inviteData.m_IsMainStage = getLanternRequest.m_IsMainStage;
            inviteData.m_ZoneIndex = getLanternRequest.m_ZoneIndex;
            inviteData.m_StageIndex = getLanternRequest.m_StageIndex;
            inviteData.m_FriendId = getLanternRequest.m_InviterId;
            inviteData.m_FriendName = getLanternRequest.m_InviterName;
            inviteData.m_IsVIP = getLanternRequest.m_IsVIP;
            inviteData.m_VIPLevel = getLanternRequest.m_VIPLevel;
            MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_lanterninvite, inviteData, getLanternRequest.m_InviterName);
        }
    }

    /// <summary>
    /// The message carries an error key, not display text, so it is resolved through SystemTips
    /// before it is shown in an OK box.
    /// </summary>
    void OnAnswerLanternRequestFail(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_AnswerLanternRequestFail answerFail = (PrideLor.Client.Network.Lantern.GameMsg_S2C_AnswerLanternRequestFail)msg;
        string tips = SystemTips.GetTipsContent(answerFail.m_strError);
        TipsBoxMgr.ShowOKTipsBox(tips, null);
    }

    /// <summary>
    /// The refresh message sends only rank, best zone and best stage, and passes them through
    /// LanternData.RefreshMyLanternRank.
    /// </summary>
    void OnRefreshMyLanternRank(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RefreshMyLanternRank myLanternRank = (PrideLor.Client.Network.Lantern.GameMsg_S2C_RefreshMyLanternRank)msg;
        LanternData.RefreshMyLanternRank(myLanternRank.m_MyRank, myLanternRank.m_MyBestZone, myLanternRank.m_MyBestStage);
    }

    /// <summary>
    /// The full rank-list response assigns five fields directly, including the best zone and stage
    /// names that the refresh message above does not carry.
    /// </summary>
    void OnGetMyLanternRank(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternRankListRes rankInfoRes = (PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternRankListRes)msg;
        LanternData.m_MyRank = rankInfoRes.m_MyRank;
        LanternData.m_MyBestZone = rankInfoRes.m_MyBestZone;
        LanternData.m_MyBestStage = rankInfoRes.m_MyBestStage;
        LanternData.m_MyBestZoneName = rankInfoRes.m_MyBestZoneName;
        LanternData.m_MyBestStageName = rankInfoRes.m_MyBestStageName;
    }

    /// <summary>
    /// The NPC and line lists are stored for every story type. Only a zone story opens
    /// ui_lanternstory. Its parameter object carries the story type, the zone and stage IDs, and
    /// the LanternData.m_TempParam that was set before the request.
    /// </summary>
    void OnGetLanternStory(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternStoryRes storyRes = (PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternStoryRes)msg;
        LanternData.m_StroyNpcList = storyRes.m_NpcList;
        LanternData.m_StroyLineList = storyRes.m_LineList;
        if (storyRes.m_StoryType == (byte)LanternStoryType.ST_ZoneStory)
        {
            LanternStroyWndParam stroyParam = new LanternStroyWndParam();
            stroyParam.m_StroyType = storyRes.m_StoryType;
            stroyParam.m_ZoneID = storyRes.m_ZoneID;
            stroyParam.m_StageID = storyRes.m_StageID;
            stroyParam.m_Param = LanternData.m_TempParam;
            UIMgr.ShowUISync(UIFlag.ui_lanternstory, stroyParam);
            // Cleared after the window has received it, so the temporary parameter is used by one
            // story response only.
            LanternData.m_TempParam = null;
        }
    }

    /// <summary>
    /// When a zone story cannot be fetched, the world window is shown first and the zone window
    /// second, with the pending m_TempParam. The parameter is then cleared, as on the success path.
    /// Failures for other story types change nothing here.
    /// </summary>
    void OnGetLanternStoryFail(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternStoryFail storyFail = (PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestLanternStoryFail)msg;
        if (storyFail.m_StoryType == (byte)LanternStoryType.ST_ZoneStory)
        {
            UIMgr.ShowUISync(UIFlag.ui_lanternworld, null);
            UIMgr.ShowUISync(UIFlag.ui_lanternzone, LanternData.m_TempParam);
            LanternData.m_TempParam = null;
        }
    }

    /// <summary>
    /// The base info is written into LanternData before the scene switch is started, so it is
    /// already in place when the switch coroutine begins.
    /// </summary>
    void OnGetLanternBaseInfo(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_GetLanternBaseInfoResult result = (PrideLor.Client.Network.Lantern.GameMsg_S2C_GetLanternBaseInfoResult)msg;
        LanternData.SerializeLanternData(result);
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToLanternWorld());
    }

    /// <summary>
    /// Copies the giver's role ID, name and vitality amount into a LanternVitFriendInfo. This is
    /// queued as a Function-type message box for ui_lanternworld, tagged with
    /// MsgBoxConst.Function_LanternVit.
    /// </summary>
    void OnGetLanternNewVitNotice(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_GiveVitToFriendNotice friendVit =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_GiveVitToFriendNotice)msg;
        PrideLor.Client.Network.Lantern.LanternVitFriendInfo vitInfo = new PrideLor.Client.Network.Lantern.LanternVitFriendInfo();
        vitInfo.m_nFriendRoleID = friendVit.m_nRoleId;
        vitInfo.m_UserName = friendVit.m_RoleName;
        vitInfo.m_nGetVitNum = friendVit.m_nGetVitNum;
        MsgBoxData.AddMsg(MsgBoxInfoType.Function, UIFlag.ui_lanternworld, vitInfo, MsgBoxConst.Function_LanternVit);
    }

    /// <summary>
    /// Applies a skipped stage locally. The star total is replaced by m_AllStar, and the brief of
    /// the stage chosen before the skip receives m_CurStar. The newly activated stage and zone
    /// briefs are marked active. Each lookup can return null, and then only that one update is
    /// skipped.
    /// </summary>
    void OnSkipStageSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_SkipStageSuc skipStage =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_SkipStageSuc)msg;

        LanternData.m_StarCount = skipStage.m_AllStar;
        LanternData.m_NewActivedStage = skipStage.m_NewActivedStage;

        LanternZoneStageBriefInfo preBrief = LanternData.GetStageBriefInfoByIndex(LanternData.m_ChoosedStage);
        if (preBrief != null)
        {
            preBrief.m_StarGained = skipStage.m_CurStar;
        }

        LanternZoneStageBriefInfo curBrief = LanternData.GetStageBriefInfoByIndex(skipStage.m_NewActivedStage);
        if (curBrief != null)
        {
            curBrief.m_IsActived = true;
        }

        LanternInstanceZoneBriefInfo zoneBrief = LanternData.GetZoneBriefInfoByIndex(skipStage.m_NewActivedZone);
        if (zoneBrief != null)
        {
            zoneBrief.m_HasActivated = true;
            // In main-plot mode the newly activated zone also becomes both the best zone and the
            // chosen zone.
            if (LanternData.m_IsChooseMainPlot && zoneBrief.m_HasActivated)
            {
                LanternData.m_MyBestZone = zoneBrief.m_ZoneIndex;
                LanternData.m_ChoosedZone = zoneBrief.m_ZoneIndex;
            }
        }

        // Best zone and best stage only move upward. With a best stage of 5, a new active stage of
        // 3 leaves it at 5, and a new active stage of 7 raises it to 7. If the zone brief was
        // found, m_MyBestZone was just set from it above, so the zone comparison is made against
        // that value.
        if (LanternData.m_IsChooseMainPlot)
        {
            if (skipStage.m_NewActivedZone > LanternData.m_MyBestZone)
            {
                LanternData.m_MyBestZone = skipStage.m_NewActivedZone;
            }
            if (skipStage.m_NewActivedStage > LanternData.m_MyBestStage)
            {
                LanternData.m_MyBestStage = skipStage.m_NewActivedStage;
            }
        }
    }

    /// <summary>
    /// The main and themed responses both write LanternData.m_InstanceZoneList, so whichever
    /// response arrives last decides the zone list. Their picture-name lists go to separate fields.
    /// </summary>
    void OnGetMainStageList(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestMainStageListRes msgInfo =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestMainStageListRes)msg;
        LanternData.m_ListMainStagePicName = msgInfo.m_MainPicNameList;
        LanternData.m_InstanceZoneList = msgInfo.m_MainStageList;
    }

    void OnGetThemedStageList(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestThemedStageListRes msgInfo =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_RequestThemedStageListRes)msg;
        LanternData.m_ListThemedStagePicName = msgInfo.m_ThemedPicNameList;
        LanternData.m_InstanceZoneList = msgInfo.m_ThemedStageList;
    }

    /// <summary>
    /// Passes the invite count and the list of friend IDs that are no longer valid through to
    /// LanternData.
    /// </summary>
    void OnRefreshFriendInviteInfo(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_RefreshFriendInviteInfo refreshInvite =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_RefreshFriendInviteInfo)msg;
        LanternData.RefreshFriendInviteInfo(refreshInvite.m_nInviteCount, refreshInvite.m_ListInvalidFriendID);
    }

    /// <summary>
    /// Resets the piece entry at the reward index, using the piece count sent with the successful
    /// exchange.
    /// </summary>
    void OnExchangePieceRewardSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Lantern.GameMsg_S2C_ExchangePieceRewardSuc exchange =
            (PrideLor.Client.Network.Lantern.GameMsg_S2C_ExchangePieceRewardSuc)msg;
        LanternData.ResetLanternPieceInfoByIndex(exchange.m_RewardIndex, exchange.m_PieceCount);
    }

    /// <summary>
    /// Moves to the catwalk main scene in this order: show the switching screen, destroy all UI,
    /// clear the room, stage, studio and guide scene animations, load the catwalk scene, show the
    /// catwalk switching window and then the catwalk main window, and finally hide the switching
    /// screen.
    /// </summary>
    public static IEnumerator SwitchToCatWalkMain()
    {
        IEnumerator itor = SwitchingControl.ShowSwitching(true);
        // Drives the inner enumerator by hand. Each MoveNext advances it one step and this
        // coroutine yields null, so every inner step costs one frame and whatever the inner step
        // yielded is not passed on to Unity. Each phase therefore finishes before the next one
        // starts.
        while (itor.MoveNext())
        {
            yield return null;
        }

        //Destory the current ui
        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();

        //加载场景
        itor = SceneLoader.LoadStageScene(CommonDef.CATWALK_MAIN_SCENENAME);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = UIMgr.ShowUIAsync(UIFlag.ui_catwalkswitching);
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = UIMgr.ShowUIAsync(UIFlag.ui_catwalkmain);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// Follows the same sequence as SwitchToCatWalkMain, but loads the "map_of_lantern" scene and
    /// sets up the lantern scene before ui_lanternworld is shown.
    /// </summary>
    public static IEnumerator SwitchToLanternWorld()
    {
        IEnumerator itor = SwitchingControl.ShowSwitching(true);
        while (itor.MoveNext())
        {
            yield return null;
        }

        //Destory the current ui
        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        AnimationLoader.ClearRoomSceneAnimation();
        AnimationLoader.ClearStageSceneAnimation();
        AnimationLoader.ClearStudioSceneAnimation();
        AnimationLoader.ClearGuideSceneAnimation();

        //加载场景
        itor = SceneLoader.LoadStageScene("map_of_lantern");
        while (itor.MoveNext())
        {
            yield return null;
        }

        //初始化主角上屏
        LanternScene curScene = null;
        // If no CSceneBehaviour is current after loading, no LanternScene is added and no enter
        // message is sent, but the world window is still shown and the switching screen is still
        // hidden.
        if (CSceneBehaviour.Current != null)
        {
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<LanternScene>();

            // SendMessage calls a method named PlayerEnterScene, with true, on every component of
            // that GameObject, including the LanternScene just added.
            curScene.gameObject.SendMessage("PlayerEnterScene", true);
        }

        //加载UI
        itor = UIMgr.ShowUIAsync(UIFlag.ui_lanternworld);
        while (itor.MoveNext())
        {
            yield return null;
        }

        SwitchingControl.HideSwitching();
    }

    /// <summary>
    /// Moves from the lantern stage into a match. It stops the music, shows the loading stage,
    /// marks the room as in a match and not in equipment, and waits until room creation is done. It
    /// then destroys all UI, creates the room players, stops downloads, reports progress, loads the
    /// match module with the stage bytes, and removes the loading UI last.
    /// </summary>
    IEnumerator LanternToMatch(byte[] stageInfo)
    {
        IEnumerator itor = null;
        MediaPlayerMgr.StopMusic();
        //进入Match模块 停止音乐
        itor = LoadingStageMgr.Instance.ShowLoadingStage();
        while (itor.MoveNext())
        {
            yield return null;
        }

        RoomData.HasInMatch = true;
        RoomData.HasInEquip = false;

        // Polls once per frame with no limit, so nothing after this point runs until
        // RoomData.IsCreatingRoom turns false.
        while (RoomData.IsCreatingRoom)
        {
            yield return null;
        }

        //Destory the current ui
        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        //在这里创建所有房间玩家，房间玩家不会存在跨部分共享情节，因为这部分不会存在update join之类的逻辑
        itor = RoomData.CreateAllRoomPlayer();
        while (itor.MoveNext())
        {
            yield return null;
        }

        // Called after the room players exist and before the match module is loaded.
        WWWDownLoader.StopAll();

        //创建成功请求加载内存
        LoadingMgr.RequestProgressMsg(10);

        //加载Match模块
        itor = UIMgr.LoadMatch(stageInfo);
        while (itor.MoveNext())
        {
            yield return null;
        }

        LoadingStageMgr.Instance.OnDestroyUI();
    }

    /// <summary>
    /// The `as` cast gives null for any other message type, and reading m_ListCoolDownData then
    /// throws. The same holds for the update handler below.
    /// </summary>
    private void OnGetCoolDown(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Item.GameMsg_S2C_GetCoolDown getCoolDown = msg as PrideLor.Client.Network.Item.GameMsg_S2C_GetCoolDown;
        CoolDownData.SerializeCoolDownData(getCoolDown.m_ListCoolDownData);
    }

    private void OnUpdateCoolDown(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Item.GameMsg_S2C_UpdateCoolDown updateCoolDown = msg as PrideLor.Client.Network.Item.GameMsg_S2C_UpdateCoolDown;
        CoolDownData.UpdateCoolDown(updateCoolDown.m_ItemCoolDown);
    }

    /// <summary>
    /// Rebuilds the settings from scratch. Clearing first means any setting missing from the
    /// message is removed. If the incoming data repeats a key, the later value wins instead of Add
    /// throwing.
    /// </summary>
    private void OnGetPlayerSettingSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Player.GameMSG_S2C_SendPlayerSetting setting = msg as PrideLor.Client.Network.Player.GameMSG_S2C_SendPlayerSetting;
        PlayerSetting.m_SomePlayerSetting.Clear();
        foreach (KeyValuePair<byte,int> kvp in setting.m_data.m_SomePlayerSetting)
        {
            byte key = kvp.Key;
            int value = kvp.Value;
            if (PlayerSetting.m_SomePlayerSetting.ContainsKey(key))
            {
                PlayerSetting.m_SomePlayerSetting[key] = value;
            }
            else
            {
                PlayerSetting.m_SomePlayerSetting.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Maps the option number to GameSettingType. Only AcceptInviteRoom and LBS are handled, each
    /// written under its PlayerSettingType key, and only if that key is already present from an
    /// earlier full settings message. Any other option, or a missing key, is ignored. The direct
    /// cast throws on a different message type, so the null check only catches a null msg.
    /// </summary>
    private void OnOptionSettingSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Player.GameMSG_S2C_OptionSettingSuc setting =
            (PrideLor.Client.Network.Player.GameMSG_S2C_OptionSettingSuc)msg;
        if (setting != null)
        {
            GameSettingType type = (GameSettingType)setting.m_nOption;
            switch (type)
            {
                case GameSettingType.AcceptInviteRoom:
                    if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)PlayerSettingType.AcceptInviteRoom))
                    {
                        PlayerSetting.m_SomePlayerSetting[(byte)PlayerSettingType.AcceptInviteRoom] = setting.m_bState;
                    }
                    break;
                case GameSettingType.LBS:
                    if (PlayerSetting.m_SomePlayerSetting.ContainsKey((byte)PlayerSettingType.LBS))
                    {
                        PlayerSetting.m_SomePlayerSetting[(byte)PlayerSettingType.LBS] = setting.m_bState;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// A result of 0 shows the loading screen. Any other result does nothing in this handler.
    /// </summary>
    private void OnRoleLoginRes(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Login.GameMsg_LoginResult loginmsg = (PrideLor.Client.Network.Login.GameMsg_LoginResult)msg;
        if (loginmsg.nResult == 0)
        {
            LoadingMgr.ShowLoading(true);
        }
    }

    /// <summary>
    /// Expects text of the form "flag&amp;info". For example, "3&amp;abc" gives flag 3 and info
    /// "abc", and "3&amp;a&amp;b" keeps only "a". With fewer than two parts nothing happens. If the
    /// flag does not parse, uiflag stays 0: the share request can still be sent, but neither
    /// broadcast fires.
    /// </summary>
    void OnShareSuc(string uiFlag)
    {
        int uiflag = 0;
        string[] firendInfos = uiFlag.Split('&');
        if (firendInfos.Length >= 2)
        {
            int.TryParse(firendInfos[0], out uiflag);
            // Share state is checked with ShareUIFlag.None, not the parsed flag, so the request to
            // the server depends only on that one state.
            bool canShare = ShareData.GetShareState(ShareUIFlag.None);
            if (canShare)
            {
                GameMsg_C2S_SocialShare reqShareInfo = new GameMsg_C2S_SocialShare();
                NetworkMgr.SendMsg(reqShareInfo);
            }
            if(uiflag!=0)
            {
                // Broadcasts the parsed flag together with the second part of the text, then
                // reports the FirstShare quest function.
                Messenger<ShareUIFlag, string>.Broadcast("ShareSuc", (ShareUIFlag)uiflag, firendInfos[1]);
                Messenger<uint>.Broadcast("QuestFunction", (uint)QuestFunctionID.FirstShare);
            }
        }
    }

    /// <summary>
    /// Static entry point that forwards to the current MainLogic instance held in s_MainLogic. It
    /// does nothing when there is no instance.
    /// </summary>
    public static void ShareSuc(string uiFlag)
    {
        if (s_MainLogic != null)
        {
            s_MainLogic.OnShareSuc(uiFlag);
        }
    }

    /// <summary>
    /// Shows the tip text sent by the server in a yes box with no callback.
    /// </summary>
    void OnSocialShare(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Share.GameMsg_S2C_SocialShare reqShareInfo = msg as PrideLor.Client.Network.Share.GameMsg_S2C_SocialShare;   
        GameExitControl.ShowYesBox(reqShareInfo.m_strTip,null);
    }

    /// <summary>
    /// The Mall flag shows ui_reward titled from the mall share activity. It uses only the first
    /// reward entry's items, and leaves the rewards unset when the list is empty. The Studio flag
    /// shows ui_rewardwithvip with the full reward list, localized title and content, and the
    /// Recent pay type. Any other flag only logs a warning.
    /// </summary>
    void OnActivitySocialShare(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Share.GameMsg_S2C_ActivitySocialShare reqShareInfo = msg as PrideLor.Client.Network.Share.GameMsg_S2C_ActivitySocialShare;
        ShareUIFlag uiFlag = (ShareUIFlag)reqShareInfo.m_nUIFlag;
        if (uiFlag == ShareUIFlag.Mall)
        {
            PrideLor.Client.Network.Activity.CMallShareActivity info = AllActivityData.m_MallShareActivitiInfo.m_MallShareInfo;
            RewardWndParam param = new RewardWndParam();
            param.m_type = RewardWndType.ShareReward;
            param.m_str = info.m_strTitle;
            if (reqShareInfo.m_ListStudioReward.Count > 0)
            {
                param.m_rewards = reqShareInfo.m_ListStudioReward[0].m_ListRewardItems;
            }
            UIMgr.ShowUISync(UIFlag.ui_reward, param);
        }
        else if (uiFlag == ShareUIFlag.Studio)
        {
            string tilte = SystemTips.GetTipsContent("RewardWithVip_Title");
            string content = SystemTips.GetTipsContent("RewardWithVip_Content");
            byte payType = (byte)HeaderManager.PayType.Recent;
            RewardWithVipWndParam rewardData = new RewardWithVipWndParam(tilte, content, payType);
            rewardData.SetReward(reqShareInfo.m_ListStudioReward);
            UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, rewardData);
        }
        else
        {
            UnityEngine.Debug.LogWarning("Can not get ShareUIFlag," + uiFlag);
        }       
    }

    /// <summary>
    /// The shared state is updated for every message. Flag value 1 then also sets the mall
    /// activity's open state and activity name, and flag value 2 sets only the studio activity's
    /// open state. Other values stop after the shared update.
    /// </summary>
    void OnActivitySocialShareFirst(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Share.GameMsg_S2C_CanSocialShareFirst reqShareInfo = msg as PrideLor.Client.Network.Share.GameMsg_S2C_CanSocialShareFirst;
        ShareData.UpdateShareState(reqShareInfo);
        if (reqShareInfo.m_nUIFlag == 1)
        {
            AllActivityData.m_MallShareActivitiInfo.m_IsOpenShare = reqShareInfo.m_bCanDoFirstShare;
            AllActivityData.m_MallShareActivitiInfo.m_MallShareInfo.m_strActionName = reqShareInfo.m_sActivityName;
        }
        else if (reqShareInfo.m_nUIFlag == 2)
        {
            AllActivityData.m_StudioShareActivitiInfo.m_IsOpenShare = reqShareInfo.m_bCanDoFirstShare;
        }
    }

    /// <summary>
    /// The wndData argument must be a TipInfo. Anything else makes the `as` cast yield null, and
    /// reading .tips then throws.
    /// </summary>
    void ShowFriendWeddingRemind(object wndData)
    {
      string tips = (wndData as TipInfo).tips;
      TipsBoxMgr.ShowOKTipsBox(tips, null);
    }

    /// <summary>
    /// The string argument is ignored, and the application quits.
    /// </summary>
    void QuictGame(string str)
    {
        Application.Quit();
    }

    /// <summary>
    /// Joins the allowed currencies, ending each with a dash. For example, a list of 1 and 2
    /// becomes "1-2-", and an empty list becomes an empty string. The result is passed to
    /// PCurrencyLogic.SetCurrencys. A message of another type is logged as an error and changes
    /// nothing.
    /// </summary>
    private void OnGetAllowCurrencyList(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Currency.GameMsg_S2C_AllowCurrencyList allowCurrency = msg as PrideLor.Client.Network.Currency.GameMsg_S2C_AllowCurrencyList;
        if (allowCurrency != null)
        {
            StringBuilder m_AllowCurrency = new StringBuilder();
            for (int i = 0; i < allowCurrency.m_ListCurrency.Count; i++)
            {
                m_AllowCurrency.Append(allowCurrency.m_ListCurrency[i]);
                m_AllowCurrency.Append("-");
            }
            PCurrencyLogic.SetCurrencys(m_AllowCurrency.ToString());
        }
        else
        {
            UnityEngine.Debug.LogError("GameMsg_S2C_AllowCurrencyList is null");
        }
    }

    /// <summary>
    /// Keeps only m_bSmallRoleId from the success message.
    /// </summary>
    void OnRequestDivorceSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Couple.GameMsg_S2C_RequestDivorceSuc divorceSuc = msg as PrideLor.Client.Network.Couple.GameMsg_S2C_RequestDivorceSuc;
        DivorceData.m_SmallRoleId = divorceSuc.m_bSmallRoleId;
    }

    /// <summary>
    /// The text argument is ignored. The callback only switches the feedback data on.
    /// </summary>
    void GetFeedbackData(string rt)
    {  
        GameSettingData.SetShowData(true);
    }

    /// <summary>
    /// Stores the device recharge blacklist flag from the server. A message of another type is
    /// ignored.
    /// </summary>
    void OnValidChargeDevice(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Currency.GameMsg_S2C_ValidChargeDevice mDeviceBlack = msg as PrideLor.Client.Network.Currency.GameMsg_S2C_ValidChargeDevice;
        if (mDeviceBlack != null)
        {
            ChargeData.RechargeBlacklist = mDeviceBlack.m_RechargeBlacklist;          
        }
    }

    /// <summary>
    /// Parses the charge information text into the upload structure before setting the phone OS, so
    /// the OS always comes from CommonValue.PhoneOS, whatever Parse left in that field. The message
    /// is then sent to the server.
    /// </summary>
    void ChargeLog(string info)
    {
        PrideLor.Client.Network.Currency.GameMsg_UploadChargeInfo uploadChargeInfo = new PrideLor.Client.Network.Currency.GameMsg_UploadChargeInfo();
        uploadChargeInfo.m_UploadRechargeInfo.Parse(info);
        uploadChargeInfo.m_UploadRechargeInfo.m_nPhoneOS = (byte)CommonValue.PhoneOS;
        NetworkMgr.SendMsg(uploadChargeInfo);
    }

    /// <summary>
    /// Updates the current count of the buy-item medal entry at the given index.
    /// </summary>
    void OnMsg_UpdateBuyItemGotMedal(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Activity.GameMsg_S2C_UpdateBuyItemGotMedalCurrentCount update = (PrideLor.Client.Network.Activity.GameMsg_S2C_UpdateBuyItemGotMedalCurrentCount)msg;
        AllActivityData.UpdateBuyItemGotMedal(update.m_nIndex, update.m_nCurrentCount);
    }

    /// <summary>
    /// Marks the cumulative-spend medal reward at the given level as claimed, using the level field
    /// n_nLevel.
    /// </summary>
    void OnMsg_SpendForMedalRewardSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Activity.GameMsg_S2C_GetCumulativeSpendForMedalRewardSuc update = (PrideLor.Client.Network.Activity.GameMsg_S2C_GetCumulativeSpendForMedalRewardSuc)msg;
        AllActivityData.SetSpendForMedalRewardSuc(update.n_nLevel);
    }

    /// <summary>
    /// Unlike the lantern failure handler, this shows m_strError directly without looking it up
    /// through SystemTips. The buy-item failure handler below does the same.
    /// </summary>
    void OnMsg_SpendForMedalRewardFail(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Activity.GameMsg_S2C_GetCumulativeSpendForMedalRewardFail update = (PrideLor.Client.Network.Activity.GameMsg_S2C_GetCumulativeSpendForMedalRewardFail)msg;
        TipsBoxMgr.ShowOKTipsBox(update.m_strError, null);
    }

    /// <summary>
    /// Marks the buy-item medal reward at the given index as claimed.
    /// </summary>
    void OnMsg_BuyItemGotMedalRewardSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Activity.GameMsg_S2C_RequestBuyItemGotMedalRewardSuc update = (PrideLor.Client.Network.Activity.GameMsg_S2C_RequestBuyItemGotMedalRewardSuc)msg;
        AllActivityData.SetBuyItemGotMedalSuc(update.m_nIndex);
    }

    void OnMsg_BuyItemGotMedalRewardFail(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.Activity.GameMsg_S2C_RequestBuyItemGotMedalRewardFail update = (PrideLor.Client.Network.Activity.GameMsg_S2C_RequestBuyItemGotMedalRewardFail)msg;
        TipsBoxMgr.ShowOKTipsBox(update.m_strError, null);
    }

    /// <summary>
    /// Sends the given text to the server as the bug list of a bug report message.
    /// </summary>
    void OnItem_BugReport(string str)
    {
        PrideLor.Client.Network.SystemSetting.GameMsg_C2S_Msg_BugReport msg = new PrideLor.Client.Network.SystemSetting.GameMsg_C2S_Msg_BugReport
        {
            m_BugList = str,
        };
        PrideLor.Client.Network.NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// The title comes from a fixed tips key. tipTitle is used as a tips key filled with two
    /// arguments: an empty string and tipContent. The notice is queued with this gameObject and the
    /// method name "ShowAuctionBidNotice", which matches the handler below.
    /// </summary>
    void OnShowAuctionBidNotice(string tipTitle, string tipContent)
    {
        string title = SystemTips.GetTipsContent("SpecialMall_AuctionBidTitle");
        TipInfo tip = new TipInfo();
        tip.tips = SystemTips.GetTipsContent(tipTitle, new string[] { string.Empty, tipContent });
        tip.type = TipMsgType.AuctionBidNotice;
        MsgBoxData.AddTipMsg(MsgBoxInfoType.Message, title, tip, gameObject, "ShowAuctionBidNotice");
    }

    /// <summary>
    /// Receives the TipInfo built in OnShowAuctionBidNotice and shows its text in an OK box. A
    /// non-TipInfo argument throws on .tips.
    /// </summary>
    void ShowAuctionBidNotice(object ob)
    {
        string tip = (ob as TipInfo).tips;
        TipsBoxMgr.ShowOKTipsBox(tip, null);
    }

    /// <summary>
    /// Same body as ShowAuctionBidNotice: a TipInfo's text is shown in an OK box.
    /// </summary>
    void ShowQuotaExtraReward(object ob)
    {
        string tip = (ob as TipInfo).tips;
        TipsBoxMgr.ShowOKTipsBox(tip, null);
    }

    void OnRefreshQuota(PrideLor.Client.Network.GameMsgBase msg)
    {
    }

    static void SetDataToPlatform()
    {
    }

    /// <summary>
    /// The sender name is not used. The call only queues a message box that points to
    /// ui_redenvelope.
    /// </summary>
    void NewRedEnvelopeNotice(string senderName)
    {
        MsgBoxData.AddMsg(MsgBoxInfoType.Message, UIFlag.ui_redenvelope);
    }
}
