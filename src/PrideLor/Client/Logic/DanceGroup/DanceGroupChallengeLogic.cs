/*
 * Routes the server's dance group challenge messages into DanceGroupChallengeData and, when a
 * challenge start succeeds, moves the client into the match scene. RegistNetMessage binds each
 * message type to a handler. Each handler casts the message to its concrete type and, where the
 * message carries an error code, acts only when that code is 0. The start response fills RoomData
 * and then runs ChallengeToMatch on the shared main coroutine runner, which steps through loading,
 * UI teardown, player creation and match loading in order.
 */
namespace PrideLor.Client.Logic.DanceGroup
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using PrideLor.Client.Common;
    using PrideLor.Client.Data;
    using PrideLor.Client.Data.Config;
    using PrideLor.Client.Data.DanceGroup;
    using PrideLor.Client.Logic.History;
    using PrideLor.Client.Logic.Room;
    using PrideLor.Client.Logic.Tips;
    using PrideLor.Client.Network;
    using PrideLor.Client.Network.ChallengeEnd;
    using PrideLor.Client.Network.DanceGroup;
    using PrideLor.Client.Network.DirectoryString;
    using PrideLor.Client.Network.Room;
    using PrideLor.Client.Network.SystemSetting;
    using PrideLor.Client.PlayerActions;
    using PrideLor.Client.Resource;
    using PrideLor.Client.Common.MsgBox;
    using UnityEngine;
    using PrideLor.Client.Data.TableData.DanceGroup;
    using PrideLor.Client.Loader;
    using PrideLor.Client.Logic.Judgement;
    using PrideLor.Client.Logic.Loading;
    using PrideLor.Client.Logic.MediaPlayer;
    using PrideLor.Client.Logic.Sound;
    using PrideLor.Client.Network.SceneType;
    using PrideLor.Client.Network.Song;
    using PrideLor.Client.OfflineData;
    using PrideLor.Client.Data.Tips;
    #region Dance Group Challenge
    public class DanceGroupChallengeLogic : BaseLogic
    {
        #region public functions
        public DanceGroupChallengeLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncChallengeConfig, OnGetChallengeConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestEnterChallengeRes, OnGetEnterChallengeRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestGetChallengeRewardRes, OnGetChallengeReward);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChallengeRewardNotice, OnChallengeRewardNotice);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestAddChallengeChanceRes, OnGetAddChallengeChanceRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChallengeStageEnd, OnChallengeStageEnd);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChallengeClosedNotice, OnChallengeClosed);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestStartChallengeRes, OnGetStartChallengeRes);
        }

        public static DanceGroupChallengeLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DanceGroupChallengeLogic(netObserver);
        }
        #endregion

        #region net_inform
        private void OnGetChallengeConfig(GameMsgBase msg)
        {
            // A message of any other type here throws InvalidCastException, so the binding in
            // RegistNetMessage must stay matched to this cast.
            GameMsg_S2C_SyncChallengeConfig recvMsg = (GameMsg_S2C_SyncChallengeConfig)msg;
            DanceGroupChallengeData.SyncChallengeConfig(recvMsg);
        }

        private void OnGetEnterChallengeRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestEnterChallengeRes recvMsg = (GameMsg_S2C_RequestEnterChallengeRes)msg;
            // This response names its code m_nError, unlike the other responses. On any nonzero
            // value the current storey and the chance cost stay as they were.
            if (recvMsg.m_nError == 0)
            {
                DanceGroupChallengeData.RefreshCurStoreyIndex(recvMsg.m_nCurStoreyIndex);
                DanceGroupChallengeData.RefreshChanceMoney(recvMsg.m_nChanceMoneyType, recvMsg.m_nChanceMoneyCount);
            }
        }

        private void OnGetChallengeReward(GameMsgBase msg)
        {
            GameMsg_S2C_RequestGetChallengeRewardRes recvMsg = (GameMsg_S2C_RequestGetChallengeRewardRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                // With m_bGetAll set, the whole reward list is cleared and the index is ignored.
                DanceGroupChallengeData.RemoveStoreyReward(recvMsg.m_bGetAll, recvMsg.m_nRequestIndex);
            }
        }

        private void OnChallengeRewardNotice(GameMsgBase msg)
        {
            GameMsg_S2C_ChallengeRewardNotice recvMsg = (GameMsg_S2C_ChallengeRewardNotice)msg;
            DanceGroupChallengeData.AddStoreyReward(recvMsg.m_nStoreyIndex);
        }

        private void OnGetAddChallengeChanceRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestAddChallengeChanceRes recvMsg = (GameMsg_S2C_RequestAddChallengeChanceRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                DanceGroupChallengeData.RefreshChanceMoney(recvMsg.m_nChanceMoneyType, recvMsg.m_nChanceMoneyCount);
            }
        }

        private void OnChallengeStageEnd(GameMsgBase msg)
        {
            GameMsg_S2C_ChallengeStageEnd recvMsg = (GameMsg_S2C_ChallengeStageEnd)msg;
            // Replaces any earlier score info; a close notice sets it back to null.
            DanceGroupChallengeData.AddChallengeScoreInfo(recvMsg.m_ScoreInfo);
        }

        private void OnChallengeClosed(GameMsgBase msg)
        {
            DanceGroupChallengeData.ChallengeClosed();
        }

        private void OnGetStartChallengeRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestStartChallengeRes recvMsg = (GameMsg_S2C_RequestStartChallengeRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                // Room data is filled before the coroutine starts. The same stage bytes go both to
                // PrepareRoom and, later, to LoadMatch.
                RoomData.SerializeChallengeRoom(recvMsg.m_RoomInfo);
                RoomData.PrepareRoom(false, recvMsg.m_RoomInfo.m_nSceneID, recvMsg.m_RoomInfo.m_nSongID,
                (SongMode)recvMsg.m_RoomInfo.m_nMode, (SongLevel)recvMsg.m_RoomInfo.m_nLevel, recvMsg.m_strCheckKey,
                recvMsg.m_szStage);
                MainCoroutine.mainCoroutine.StartCoroutine(ChallengeToMatch(recvMsg.m_szStage));
            }
        }
        #endregion

        // 直接切换到Match场景
        private IEnumerator ChallengeToMatch(Byte[] stageInfo)
        {
            // Each nested enumerator is stepped by hand, one MoveNext per frame, so whatever an
            // inner step yields is not passed on to Unity; only the frame delay counts. The order
            // is fixed: loading screen, match flags, wait for room creation, UI teardown, player
            // creation, downloads stopped, match load, then loading UI removed.
            IEnumerator itor = null;
            IUnityLogic mainLogic = CommonLogicData.UnityLogic;

            MediaPlayerMgr.StopMusic();
            itor = LoadingStageMgr.Instance.ShowLoadingStage();
            while (itor.MoveNext())
            {
                yield return null;
            }

            // The match flags are set before the wait on IsCreatingRoom, so they already hold
            // while room creation finishes.
            RoomData.HasInMatch = true;
            RoomData.HasInEquip = false;
            // Yields frame by frame until IsCreatingRoom is cleared elsewhere; if it never clears,
            // the coroutine stays here.
            while (RoomData.IsCreatingRoom)
            {
                yield return null;
            }
            itor = mainLogic.DestoryAllUIAsync(); //此时销毁UI，不销毁匹配界面
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = RoomData.CreateAllRoomPlayer();
            while (itor.MoveNext())
            {
                yield return null;
            }

            // Pending downloads are stopped and a progress message is sent only after every room
            // player exists and before the match scene loads.
            WWWDownLoader.StopAll();
            LoadingMgr.RequestProgressMsg(10);

            //设置场景
            itor = mainLogic.LoadMatch(stageInfo);
            while (itor.MoveNext())
            {
                yield return null;
            }

            // The loading stage UI opened at the start is removed only after LoadMatch has fully
            // run.
            LoadingStageMgr.Instance.OnDestroyUI();
        }
    }
    #endregion
}
