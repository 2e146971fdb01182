/*
 * Handles the server messages for the catwalk (clothing show) event and several room and scene
 * transitions on the main logic object. Each handler casts the incoming GameMsgBase to its
 * concrete response type, writes the fields into static data holders such as CatWalkData,
 * CatWalkTeamData, CatWalkEquipData and CatWalkRewardData, and then opens UI or tip boxes. Most
 * catwalk handlers share one failure path: the result enum name is split on underscores and its
 * second segment picks a localized "TShowErrorCode_" tip. The BigMama coroutine runs a fixed
 * sequence of teardown, asset loading, scene load, player creation and UI display behind a
 * switching screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Login;
using PrideLor.Client.Network.Room;
using PrideLor.Client.Network.BuildingLeft;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.MiniGame;
using PrideLor.Client.Logic.Setting;
using PrideLor.Client.Network.BuildingRight;
using PrideLor.Client.Network.GlobalMsg;
using PrideLor.Client.Logic.FunctionOpen;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Room.StudioArrange;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Logic.Statistics;
using PrideLor.Client.Network.Buff;
using PrideLor.Client.Network.RoomPlayer;
using PrideLor.Network;
using PrideLor.Client.Logic.MapUI;
using PrideLor.Client.Logic.DressRoom;
using PrideLor.Client.Logic.Player.Effect.DanceGroupBbqEffect;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Network.DirtyWord;
using PrideLor.Client.Data.Player;
using PrideLor.Client.Logic.DirtyWord;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network.Live;
using PrideLor.Client.Data.FunctionOpen;
using PrideLor.Client.Logic.Vote;
using PrideLor.Client.Logic.ComFriend;
using PrideLor.Client.Network.Compress;
using PrideLor.Client.Logic.Notice;
using PrideLor.Client.Network.Operation;
using PrideLor.Client.Logic.DirtyWord;
using PrideLor.Client.Admin;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Data.Activity;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data;
using PrideLor.Client.Data.MapUI;

public partial class MainLogic
{
    /// <summary>
    /// Forwards a vehicle owner's movement state so passengers play the matching animation.
    /// </summary>
    private void SyncVehiclePassengerAni(uint ownerID, byte moveState)
    {
        // The raw byte from the network is cast straight to AniMoveState, so the server's byte
        // values must match the enum's numeric values.
        PrideLor.Client.Logic.Vehicle.VehicleData.SyncVehiclePlayerAnimation(ownerID, (PrideLor.Client.Common.AniMoveState)moveState);
    }

    /// <summary>
    /// Shows the level-up effect only when the new level is above the level the main player
    /// currently holds.
    /// </summary>
    private void OnRefreshLevel(PrideLor.Client.Network.GameMsgBase msg)
    {
        // A direct cast, so any other message type routed here throws InvalidCastException rather
        // than being ignored.
        PrideLor.Client.Network.Item.GameMsg_S2C_RefreshLevel refreshLevelMsg = (PrideLor.Client.Network.Item.GameMsg_S2C_RefreshLevel)msg;

        PlayerBase player = PrideLor.Client.Logic.CommonLogicData.MainPlayer;
        // The comparison is strictly less-than: an equal or lower level (for example a resend of
        // level 30 while already at 30) plays nothing. This handler does not write the new level
        // back; it only triggers the effect.
        if (player != null && player.RoleAttr != null && player.RoleAttr.Level < refreshLevelMsg.nLevel)
        {
            //玩家升级后产生的特效或文字提示
            PrideLor.Client.Logic.Prefab.DynamicPrefabMgr.Instance.LevelUp.OnLevelUp();
        }
    }

    /// <summary>
    /// Loads the newly created room's data and then starts the room switch.
    /// </summary>
    private void OnNewCreateRoomSuc(PrideLor.Client.Network.GameMsgBase msg)
    {
        // The room info is serialized before the coroutine starts, so SwitchToRoom runs with
        // RoomData already filled in.
        GameMsg_S2C_NewCreateRoomSuc NewCreateRoomSucMsg = msg as GameMsg_S2C_NewCreateRoomSuc;
        //进入新创建的房间
        PrideLor.Client.Logic.Room.RoomData.Serialize(NewCreateRoomSucMsg.m_RoomInfo);

        /*--新创建的是仙草房间，需同步一些仙棒幸存数据--*/
        if (NewCreateRoomSucMsg.m_RoomType == 11)
        {
            // For room type 11 the current song ID, mode and level are copied from
            // DanceGroupFairyData into the room data before switching.
            PrideLor.Client.Logic.Room.RoomData.SerializeFairyRoom(
                PrideLor.Client.Logic.DanceGroup.DanceGroupFairyData.m_CurSongId, 
                PrideLor.Client.Logic.DanceGroup.DanceGroupFairyData.m_CurSongMode,
                PrideLor.Client.Logic.DanceGroup.DanceGroupFairyData.m_CurSongLevel);
        }

        // Runs on the shared MainCoroutine host rather than on this object.
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToRoom());
    }

    /// <summary>
    /// Chooses a tip box from the dance-group ceremony state: state 1 offers entry or a line
    /// switch, state 0 shows Ceremony_MsgCeremonyFin, state 2 shows Ceremony_MsgCeremonyStart; any
    /// other state shows nothing.
    /// </summary>
    private void ShowCeremonyNotice(object ob)
    {
        // Both box types reuse the same "go" button text fetched once below.
        string noticeContent = string.Empty;
        string okbtnContent = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Ceremony_MsgBoxGo");
        //如果现在明明在舞庆中
        if (PrideLor.Client.Logic.DanceGroup.DanceGroupCeremonyData.m_nMyGroupCeremonyState == 1)
        {
            // With state 1 but no main player or role attributes, no box is shown at all.
            PlayerBase mainPlayer = PrideLor.Client.Logic.CommonLogicData.MainPlayer;
            if (mainPlayer != null && mainPlayer.RoleAttr != null)
            {
                //如果现在玩家在的分线是现在舞庆所在的分线
                if (mainPlayer.RoleAttr.CurLineID == PrideLor.Client.Logic.DanceGroup.DanceGroupCeremonyData.m_nMyGroupCeremonyLineID)
                {
                    // Same line: the Yes button calls DoEnterCeremony directly.
                    noticeContent = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Ceremony_MsgBoxTipsCurLine");
                    PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(noticeContent, okbtnContent, PrideLor.Client.Logic.DanceGroup.DancegroupCeremonyLogic.DoEnterCeremony, null);
                }
                else
                {
                    // The line name fills the second placeholder slot, with an empty string in the
                    // first; the Yes button then calls DoSwitchLine instead of entering.
                    noticeContent = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Ceremony_MsgBoxTipsOtherLine", new string[] { string.Empty, PrideLor.Client.Logic.DanceGroup.DanceGroupCeremonyData.m_strMyGroupCeremonyLineName });
                    PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(noticeContent, okbtnContent, PrideLor.Client.Logic.DanceGroup.DancegroupCeremonyLogic.DoSwitchLine, null);
                }
            }
        }
        else if (PrideLor.Client.Logic.DanceGroup.DanceGroupCeremonyData.m_nMyGroupCeremonyState == 0)
        {
            noticeContent = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Ceremony_MsgCeremonyFin");
            PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(noticeContent, null);
        }
        else if (PrideLor.Client.Logic.DanceGroup.DanceGroupCeremonyData.m_nMyGroupCeremonyState == 2)
        {
            noticeContent = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Ceremony_MsgCeremonyStart");
            PrideLor.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(noticeContent, null);
        }
    }

    #region BigMama专用

    /// <summary>
    /// Coroutine that moves the player into the BigMama stage. Each nested iterator is drained with
    /// MoveNext and one yield null per step, so every inner step costs exactly one frame and any
    /// value the inner iterator yields is discarded. m_bIsCreatingRoom stays true from the start
    /// until just before the switching screen hides.
    /// </summary>
    public static IEnumerator SwitchToBigMamaRoom()
    {
        // Set before any loading so other code can see a BigMama room is being built; m_bHadRoom
        // is not cleared here.
        PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.m_bIsCreatingRoom = true;
        PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.m_bHadRoom = true;
        //--进入房间，显示转场--//
        IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);

        // The switching cover must be fully shown before UI and scene teardown, so it is drained
        // first.
        while (itor.MoveNext())
        {
            yield return null;
        }

        //--清理所有UI资源--//
        itor = UIMgr.DestoryAllUIAsync();
        // All UI is destroyed, then clothing is reverted, before the room instance is destroyed.
        while (itor.MoveNext())
        {
            yield return null;
        }
        // Runs after all UI is gone and before the room is destroyed.
        itor = UIMgr.RevertCloth();
        while (itor.MoveNext())
         {
            yield return null;
        }

        //--销毁房间实例--//
        PrideLor.Client.Logic.Room.RoomData.DestroyRoom();

        //--清理舞台场景资源 --// 
        AnimationLoader.ClearGuideSceneAnimation();
        // Every other scene's animation set is cleared before the BigMama set loads, so only one
        // set is held.
        AnimationLoader.ClearRoomSceneAnimation();
        // Part of the same clearing sequence.
        AnimationLoader.ClearStageSceneAnimation();
        // Part of the same clearing sequence.
        AnimationLoader.ClearStudioSceneAnimation();
        // Last of the clears; the BigMama animation load follows.
        AnimationLoader.ClearWeddingOutSceneAnimation();
        // BigMama animations load before the scene so they are ready when players are created.
        itor = AnimationLoader.LoadBigMamaSceneAnimation();
        while (itor.MoveNext())
        {
            yield return null;
        }

        //--进行场景切换--//
        itor = SceneLoader.LoadStageScene("stage_ceremony_outdoor");
        // The scene load is fully drained before CSceneBehaviour.Current is read below.
        while (itor.MoveNext())
        {
            yield return null;
        }
        
        // Stays null when no scene behaviour exists, which also skips the enter callback after
        // player creation.
        BigMamaScene curScene = null;
        // 添加八卦场场景进入和离开的处理
        if (CSceneBehaviour.Current != null)
        {
            // The BigMamaScene component is attached to whatever CSceneBehaviour.Current is once
            // the stage load finishes.
            curScene = CSceneBehaviour.Current.gameObject.AddComponent<BigMamaScene>() as BigMamaScene;
        }
        //--服务器发送大妈数据--//
        itor = PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.CreateBigMamaPlayer();
        // Players are created before the scene's enter callback so the callback runs with them in
        // place.
        while (itor.MoveNext())
        {
            yield return null;
        }
        // Only reached after CreateBigMamaPlayer has been fully drained.
        if (curScene != null)
        {
            // 创建角色之后添加八卦场场景进入和离开的处理
            curScene.PlayerEnterScene(true);
        }
        // The BigMama UI opens last, after the scene and players exist.
        itor = UIMgr.ShowUIAsync(UIFlag.ui_dancegroupbigmama, null);
        while (itor.MoveNext())
        {
            // One frame per UI loading step.
            yield return null;
        }

        //--隐藏转屏--//
        PrideLor.Client.Logic.DanceGroup.DanceGroupBigMamaData.m_bIsCreatingRoom = false;
        // Cleared just before hiding the cover, so the flag is false when the scene becomes
        // visible.
        SwitchingControl.HideSwitching();
    }
    #endregion // End

    /// <summary>
    ///  小屋场景和大屋场景准备转场
    /// </summary>
    /// <param name="msg"></param>
    private void OnSwitchToAmusementRoomTimeBegin(PrideLor.Client.Network.GameMsgBase msg)
    {
        // An `as` cast, so a message of another type is silently ignored.
        GameMsg_S2C_SwitchToAmusementRoomTimeBegin response = msg as GameMsg_S2C_SwitchToAmusementRoomTimeBegin;
        if (response != null)
        {
            // The countdown comes from the server; the tip text is a fixed localized key for the
            // move toward the amusement room.
            ThemeRoomSwitchParam param = new ThemeRoomSwitchParam();
            param.CountdownTime = response.m_CountDownTime;
            param.Tips = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Room_ToAmusementCountDownTips");
            // Same UI as the reverse direction below; only the tip key differs.
            UIMgr.ShowUISync(UIFlag.ui_themeroomswitch, param);
        }
    }
    /// <summary>
    /// 小屋场景和大屋场景准备转场
    /// </summary>
    /// <param name="msg"></param>
    private void OnSwitchToRoomTimeBegin(PrideLor.Client.Network.GameMsgBase msg)
    {
        // Mirror of the handler above for the move back to the room, using the Amusement namespace
        // message type.
        PrideLor.Client.Network.Amusement.GameMsg_S2C_SwitchToRoomTimeBegin response = msg as PrideLor.Client.Network.Amusement.GameMsg_S2C_SwitchToRoomTimeBegin;
        if (response != null)
        {
            ThemeRoomSwitchParam param = new ThemeRoomSwitchParam();
            param.CountdownTime = response.m_CountDownTime;
            // Only the tip key differs from the amusement-room countdown.
            param.Tips = PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("Amusement_ToRoomCountDownTips");
            // Opened synchronously, unlike the coroutine-based switches in this file.
            UIMgr.ShowUISync(UIFlag.ui_themeroomswitch, param);
        }
    }

    #region 秀衣活动
    //Catwalk秀衣活动 网络处理相关-----------------

    private void OnCatWalkEnter(PrideLor.Client.Network.GameMsgBase msg)
    {
        // Initial state for the catwalk main screen; all data is stored before the screen switch
        // starts, so the coroutine reads filled-in data.
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_EnterRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_EnterRes)msg;

        //进入Catwalk总界面
        CatWalkEquipData.MaxGroups = response.m_nClothSettingBaseCount;

        // Count of rewards not yet received, taken as sent.
        CatWalkRewardData.SetNoReceiveRewardCount(response.m_nNoReceiveRewardCount);

        // Reward claim window, passed as begin and end times.
        CatWalkRewardData.SetRewardTimeRange(response.m_nRewardBeginTime, response.m_nRewardEndTime);

        // Phase times in the fixed order sign-up, match, prepare, enter, fight, end; the list is
        // passed as-is, so this order is what InitCatWalkInfo receives by position.
        List<uint> timeList = new List<uint>();
        timeList.Add(response.m_nSignUpTime);
        timeList.Add(response.m_nMatchTime);
        timeList.Add(response.m_nPrepareTime);
        timeList.Add(response.m_nEnterTime);
        timeList.Add(response.m_nFightTime);
        timeList.Add(response.m_nEndTime);

        // The server state number is cast to ETShowState and mapped to the client's stage enum.
        CatWalkTimeStage timeStage = CatWalkData.GetCatWalkTimeStage((ETShowState)response.m_nState);

        // Passes the server's current time together with the phase list, so times are measured
        // against the server clock.
        CatWalkData.InitCatWalkInfo(timeList,
            response.m_nNow, response.m_nSeasonID, response.m_nPeriod, timeStage,
            response.m_isAlreadySignUp, response.m_nOurCount, response.m_nEnemyCount,
            response.m_strTitle, response.m_strEnemyName, response.m_listClothAttrs,
            response.m_nSignUpResA, response.m_nSignUpResB, response.m_nSignUpResC,
            response.m_dicClothAttrWeight);

        // Started on this object, unlike OnNewCreateRoomSuc which uses the shared MainCoroutine
        // host.
        StartCoroutine(SwitchToCatWalkMain());
    }

    /// <summary>
    /// Result of asking for the opponent's name; three outcomes are handled.
    /// </summary>
    private void OnCatWalkEnemyName(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestEnemyName response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestEnemyName)msg;

        // On success the name is stored and HasEnemy set.
        if (response.m_eResult == ETShowRequestEnemyNameRes.ETShowRequestEnemyNameRes_Succeed)
        {
            CatWalkData.StrEnemyName = response.m_strEnemyName;
            CatWalkData.HasEnemy = true;
            
        }
        else if (response.m_eResult == ETShowRequestEnemyNameRes.ETShowRequestEnemyNameRes_NoEnemy)
        {
            // With no opponent the flag is cleared and a fixed tip is shown.
            CatWalkData.HasEnemy = false;

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_NoEnemy"),
                null);
        }
        else
        {

            // Any other result leaves HasEnemy unchanged. The tip key is built from the enum name:
            // a value named Prefix_Reason becomes "TShowErrorCode_Reason"; only the second segment
            // is used, so anything after a later underscore is dropped.
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    private void OnCatWalkClothCount(PrideLor.Client.Network.GameMsgBase msg)
    {
        // Both sides' cloth counts are replaced together.
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestClothCountRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestClothCountRes)msg;

        CatWalkData.SetCatWalkClothCount(response.m_nOurCount, response.m_nEnemyCount);
    }

    /// <summary>
    /// Stores the previous and current period reward lists in one call.
    /// </summary>
    private void OnCatWalkPeriodReward(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestPeriodRewardRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestPeriodRewardRes)msg;

        CatWalkRewardData.SetPeriodRewardList(response.m_listLastRewards, response.m_listCurrRewards);
    }

    /// <summary>
    /// Replaces the season reward list.
    /// </summary>
    private void OnCatWalkSeasonReward(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestSeasonRewardRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestSeasonRewardRes)msg;

        CatWalkRewardData.SetSeasonRewardList(response.m_listRewards);
    }

    /// <summary>
    /// On success the claimed period reward is looked up by its log ID, shown in the reward window,
    /// then removed from the local list.
    /// </summary>
    private void OnCatWalkGetRewardRes(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_GetRewardRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_GetRewardRes)msg;

        if (response.m_eResult == ETShowGetRewardRes.ETShowGetRewardRes_Succeed)
        {
            // The lookup uses the data already received from the period reward request; without it
            // the result is null.
            RewardItem periodRewardInfo = CatWalkRewardData.GetPeriodRewardInfo(response.m_strLogID);

            if (periodRewardInfo != null)
            {
                PrideLor.Client.Logic.Reward.RewardWndParam rewardParam = new PrideLor.Client.Logic.Reward.RewardWndParam();
                rewardParam.m_type = PrideLor.Client.Logic.Reward.RewardWndType.CatWalkReward;
                rewardParam.m_rewards = periodRewardInfo.m_ListRewardItems;
                // Both money amounts are cast to uint for the window.
                rewardParam.AddMoney(Money_Type.GoldCoin, (uint)periodRewardInfo.m_nMoney);
                rewardParam.AddMoney(Money_Type.MBbind, (uint)periodRewardInfo.m_nBindMoney);
                UIMgr.ShowUISync(UIFlag.ui_reward, rewardParam);

                // Removed only after the window is shown; a second success for the same log ID
                // would then reach the null branch.
                CatWalkRewardData.RemovePeriodRewardItem(response.m_strLogID);
            }
            else
            {
                // No window is shown when the reward is not in the local list.
                Debug.LogError("MainLogic OnCatWalkGetRewardRes, RewardItem can not be null.");
            }
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    private void OnCatWalkCallSignedUp(PrideLor.Client.Network.GameMsgBase msg)
    {
        // Fixed tip only; no catwalk data changes here.
        TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("CatWalkSignedUp"), null);
    }

    private void OnCatWalkSignUp(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_SignUpRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_SignUpRes)msg;

        // On success the enum name itself, such as "ETShowSignUpRes_Succeed", is used as the tip
        // key, and the local sign-up flag is set.
        if (response.m_eResult == ETShowSignUpRes.ETShowSignUpRes_Succeed)
        {
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent(response.m_eResult.ToString()), null);
            CatWalkData.IsAlreadySignUp = true;
        }
        else
        {
            // Failure leaves IsAlreadySignUp unchanged and maps the reason through the shared
            // TShowErrorCode_ key rule.
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    private void OnCatWalkTeamList(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestTeamListRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestTeamListRes)msg;

        // On success the whole team list is replaced: whether the player has a team, their team
        // ID, and each team's creation time.
        if (response.m_eResult == ETShowRequestTeamListRes.ETShowRequestTeamListRes_Succeed)
        {
            CatWalkTeamData.SetTeamList(response.m_hasTeam, response.m_nMyTeamID, response.m_dicCreateTime);
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    private void OnCatWalkTeamCreate(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_CreateTeamRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_CreateTeamRes)msg;

        // Success uses the enum name as tip key; the rest of the handler runs either way.
        if (response.m_eResult == ETShowCreateTeamRes.ETShowCreateTeamRes_Succeed)
        {
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent(response.m_eResult.ToString()), null);
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }

        //刷新下界面

        CatWalkTeamData.SendMsgGetTeamList();
    }

    /// <summary>
    /// Joining a team: failure returns early, so no local team state changes on failure.
    /// </summary>
    private void OnCatWalkTeamEnter(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_EnterTeamRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_EnterTeamRes)msg;

        if (response.m_eResult == ETShowEnterTeamRes.ETShowEnterTeamRes_Succeed)
        {
            // The enum name is the tip key on success.
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent(response.m_eResult.ToString()), null);
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
            // Skips the local state update below.
            return;
        }

        if (!CatWalkTeamData.HasTeam)
        {
            // MyTeamID is set before RemoveTeamInfo so the entry removed from the browsable team
            // list is the team just joined.
            CatWalkTeamData.HasTeam = true;
            CatWalkTeamData.MyTeamID = response.m_nTeamID;
            CatWalkTeamData.RemoveTeamInfo(CatWalkTeamData.MyTeamID);
        }
        else
        {
            // An already-held team is kept; the server's team ID is not applied.
            Debug.LogError("MainLogic OnCatWalkTeamExit,I Have Team,How Can I Enter Enother?");
        }
    }

    /// <summary>
    /// Leaving a team: after success the team's list entry and this player's team info are both
    /// dropped.
    /// </summary>
    private void OnCatWalkTeamExit(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_ExitTeamRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_ExitTeamRes)msg;

        if (response.m_eResult == ETShowExitTeamRes.ETShowExitTeamRes_Succeed)
        {
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("CatWalkTeam_Exit"), null);

            // Only acts when a team is recorded locally; otherwise it just logs.
            if (CatWalkTeamData.HasTeam)
            {
                // MyTeamID is read here before ClearMyTeamInfo runs.
                CatWalkTeamData.RemoveTeamInfo(CatWalkTeamData.MyTeamID);
                CatWalkTeamData.ClearMyTeamInfo();
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkTeamExit,I Have No Team,How Can I Leave The Team?");
            }
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    /// <summary>
    /// Same local cleanup as leaving a team, with a different tip.
    /// </summary>
    private void OnCatWalkTeamKick(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_KickTeamMemberRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_KickTeamMemberRes)msg;

        if (response.m_eResult == ETShowKickTeamMemberRes.ETShowKickTeamMemberRes_Succeed)
        {
            TipsBoxControl.ShowOKTipsBox(PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("CatWalkTeam_Kick"), null);

            // Cleanup only when the player holds a team locally.
            if (CatWalkTeamData.HasTeam)
            {
                // Reads MyTeamID before ClearMyTeamInfo is called.
                CatWalkTeamData.RemoveTeamInfo(CatWalkTeamData.MyTeamID);
                CatWalkTeamData.ClearMyTeamInfo();
            }
            else
            {
                Debug.LogError("MainLogic OnCatWalkTeamKick,I Have No Team,So I Am Not A Leader,How Can I Kick A Member?");
            }
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    /// <summary>
    /// For each team ID in the response, stores its players' cloth groups when present, otherwise
    /// drops that team from the list.
    /// </summary>
    private void OnCatWalkTeamClothGroup(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestTeamClothGroupRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestTeamClothGroupRes)msg;

        if (response.m_eResult == PrideLor.Client.Network.CatWalk.ETShowRequestTeamClothGroupRes.ETShowRequestTeamClothGroupRes_Succeed)
        {
            // The team list is walked by index; m_dicPlayers is only looked up, never walked.
            for (int i = 0; i < response.m_listTeams.Count; i++)
            {
                // If m_dicPlayers is null every listed team is removed. Example: teams [4, 7] with
                // players only for 4 keeps 4 and removes 7.
                if (response.m_dicPlayers != null && response.m_dicPlayers.ContainsKey(response.m_listTeams[i]))
                {
                    CatWalkTeamData.AddTeamClothGroupInfo(response.m_listTeams[i], response.m_dicPlayers[response.m_listTeams[i]]);
                }
                else
                {
                    CatWalkTeamData.RemoveTeamList(response.m_listTeams[i]);
                }
            }

            // Runs once after all teams are updated, so the player's position is found in the
            // final list.
            CatWalkTeamData.FindMyTeamPos();
        }
        else
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
    }

    /// <summary>
    /// Converts the role's cloth groups into per-group grids keyed by cloth position, stores them,
    /// then opens the cloth setting UI together with the item bag.
    /// </summary>
    private void OnCatWalkRoleClothGroup(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestRoleClothGroupsRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_RequestRoleClothGroupsRes)msg;
        // On failure nothing is stored and the UI does not open.
        if (response.m_eResult != PrideLor.Client.Network.CatWalk.ETShowRequestRoleClothGroupsRes.ETShowRequestRoleClothGroupsRes_Succeed)
        {
            string[] errorStr = response.m_eResult.ToString().Split('_');

            TipsBoxControl.ShowOKTipsBox(
                PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("TShowErrorCode_" + errorStr[1]),
                null);
        }
        else //网络消息返回成功
        {
            // A null group list counts as zero groups.
            int listCount = 0;
            //检查发来成功的网络消息是否为空
            if (response.m_listClothGroups != null)
            {
                listCount = response.m_listClothGroups.Count;
            }
            // With zero groups SetClothGroup is not called at all, while RoleID, IsBoy and the UI
            // below still apply.
            if (listCount > 0)
            {
                //把专辑衣服搭配网络消息解析成写入管理类能够读取的数据结构
                //建立字典记录CatWalkClothGridInfo信息（对应专辑每一组衣服搭配）
                Dictionary<byte, CatWalkClothGridInfo> roleClothGroupRes
                    = new Dictionary<byte, CatWalkClothGridInfo>();
                // Groups that are null are skipped and get no dictionary entry.
                for (int i = 0; i < response.m_listClothGroups.Count; ++i)
                {
                    // Each group gets its own grid info, keyed later by the group's byte ID; a
                    // repeated group ID would make Dictionary.Add throw.
                    CatWalkClothGridInfo clothGridInfo = new CatWalkClothGridInfo();
                    PrideLor.Client.Network.CatWalk.TShowClothGroup tempClothGroup
                        = response.m_listClothGroups[i];
                    if (tempClothGroup != null)
                    {
                        clothGridInfo.nScore = tempClothGroup.m_nScore;
                        // For a group with no clothes m_dicCloth is left unset here, and only the
                        // score is filled.
                        int tempCount = tempClothGroup.m_listClothes.Count;
                        if (tempCount > 0)
                        {//该组搭配里有衣服穿戴
                            clothGridInfo.m_dicCloth
                                = new Dictionary<ItemCloth_Type, CEquipItem>();
                            // Each cloth item is resolved through the static item table by its
                            // item ID.
                            for (int uiClothIndex = 0;
                                uiClothIndex < tempClothGroup.m_listClothes.Count; ++uiClothIndex)
                            {
                                ClothGroupItemInfo clothItemInfo
                                    = tempClothGroup.m_listClothes[uiClothIndex];
                                PrideLor.Client.Data.Item.CItemInfo itemInfo
                                    = PrideLor.Client.Data.StaticData.ItemDataMgr.GetByID(clothItemInfo.m_nItemID);

                                // Items missing from the static table are skipped silently.
                                if (itemInfo != null)
                                {//在静态数据的服装表里找到了这件衣服
                                    // The effect ID is attached only when the server sent one for
                                    // this item ID.
                                    CEquipItem equipItem = CEquipItem.CreateEquip(itemInfo);
                                    //加入特效信息
                                    if (equipItem != null &&
                                        response.m_dicClothEffect != null &&
                                        response.m_dicClothEffect.ContainsKey(clothItemInfo.m_nItemID))
                                    {
                                        equipItem.m_EffectId =
                                            response.m_dicClothEffect[clothItemInfo.m_nItemID];
                                    }
                                    if (equipItem != null)
                                    {
                                        // Keyed by the item's cloth position, so two items in one
                                        // group with the same position would make Add throw.
                                        clothGridInfo.m_dicCloth.Add(
                                            (ItemCloth_Type)equipItem.GetClothPos(),
                                            equipItem);
                                    }
                                }
                            }
                        }
                        // Added even when no clothes resolved, keeping the group's score.
                        roleClothGroupRes.Add(tempClothGroup.m_nGroupID, clothGridInfo);
                    }
                }
                // Stored in one call after all groups are built.
                CatWalkEquipData.SetClothGroup(roleClothGroupRes);
            }


            // Role and gender are set on every success, including when no groups were sent.
            CatWalkEquipData.RoleID = response.m_nRoleID;
            CatWalkEquipData.IsBoy = response.m_isBoy;
            //先不使用模型穿戴主角身上衣服,启用包裹
            UIMgr.ShowUISync(PrideLor.Client.Common.UIFlag.ui_catwalkclothsetting, null, 
                PrideLor.Client.Common.UIFlag.ui_itembag);   
        }
    }

    /// <summary>
    /// Records which team is in each backstage room from the brief info list.
    /// </summary>
    private void OnSearchResponseCatWalk(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShowBackroom_GetListRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShowBackroom_GetListRes)msg;

        if (response.m_listBriefInfo != null)
        {
            // One pair per entry; a null list leaves the stored pairs untouched.
            for (int i = 0; i < response.m_listBriefInfo.Count; ++i)
            {
                CatWalkBackStageData.SetRoomTeamPair
                    (response.m_listBriefInfo[i].m_nRoomID, response.m_listBriefInfo[i].m_nTeamID);
            }
        }
    }

    private void OnCatWalkSyncFightTimeRes(PrideLor.Client.Network.GameMsgBase msg)
    {

        // Resyncs the local catwalk clock and stage from the server.
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_SyncFightTimeRes response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_SyncFightTimeRes)msg;



        // Same state-to-stage mapping as the initial enter handler.
        CatWalkTimeStage timeStage = CatWalkData.GetCatWalkTimeStage((ETShowState)response.m_nStage);

        // Passes server time and fight time so the local countdown follows the server.
        CatWalkData.RefreshCurrentTime(timeStage, response.m_nNow, response.m_nFightTime);


    }

    /// <summary>
    /// Asks whether to enter the backstage room; the response object is passed as the callback
    /// argument.
    /// </summary>
    private void OnCatWalkNotifyEnterBackroom(PrideLor.Client.Network.GameMsgBase msg)
    {
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_NotifyEnterBackroom response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_NotifyEnterBackroom)msg;

        // Only the Yes callback is set; declining sends nothing.
        TipsBoxControl.ShowYesNoTipsBox(
            PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("CatWalkAmuse_WillBegin"),
            TipsBoxCallBack_CatwalkAmuseRoomEnter, response, null, null);

    }

    /// <summary>
    /// Yes callback for the box above; the object it receives is the notification message passed
    /// in.
    /// </summary>
    private void TipsBoxCallBack_CatwalkAmuseRoomEnter(object msg)
    {
        // Casts back to the notification type supplied as the callback argument.
        PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_NotifyEnterBackroom response =
            (PrideLor.Client.Network.CatWalk.GameMsg_S2C_TShow_NotifyEnterBackroom)msg;

        // The enter request reuses the room type and ID from the notification unchanged.
        PrideLor.Client.Network.NetworkMgr.SendMsg(

            new PrideLor.Client.Network.CatWalk.GameMsg_C2S_GroupAmuse_TryEnterRoom()
            {
                m_nRoomType = response.m_nRoomType,
                m_nRoomID = response.m_nRoomID
            }
            );
    }

    #endregion
}
