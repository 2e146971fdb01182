/*
 * Handles the dance group ceremony on the client: it turns server messages into changes in
 * DanceGroupCeremonyData and MyDanceGroupData, and it drives the scene switches into the outdoor
 * ceremony area and the indoor ceremony. Entry starts from DoEnterCeremony or DoSwitchLine, which
 * check that the player is in no other room before sending a request. A successful enter response
 * fills the ceremony room and runs SwitchToCeremonyOutRoom. A successful start response runs
 * SwitchToCeremonyInRoom, which waits for any outdoor load still under way. Coroutines run on the
 * shared main coroutine runner, and room flags in DanceGroupCeremonyData tie the steps together.
 */
namespace PrideLor.Client.Logic.DanceGroup
{
    #region ceremony
    using System.Collections;
    using System.Collections.Generic;
    using HutongGames.PlayMaker.Actions;
    using PrideLor.Client.Common;
    using PrideLor.Client.Data;
    using PrideLor.Client.Data.Config;
    using PrideLor.Client.Data.Player;
    using PrideLor.Client.Loader;
    using PrideLor.Client.Logic.Amusement;
    using PrideLor.Client.Logic.Depot;
    using PrideLor.Client.Logic.Guide;
    using PrideLor.Client.Logic.Loading;
    using PrideLor.Client.Logic.MediaPlayer;
    using PrideLor.Client.Logic.MsgBox;
    using PrideLor.Client.Logic.Room;
    using PrideLor.Client.Logic.Tips;
    using PrideLor.Client.Logic.Wedding;
    using PrideLor.Client.Network;
    using PrideLor.Client.Network.DanceGroup;
    using PrideLor.Client.Network.FriendList;
    using PrideLor.Client.Network.SwitchLine;
    using PrideLor.Client.Network.SystemSetting;
    using PrideLor.Client.OfflineData;
    using PrideLor.Client.Resource;
    using UnityEngine;
    using PrideLor.Client.Data.Tips;
    using PrideLor.Client.Logic.ScoreWindow;
    using PrideLor.Client.Logic.Sound;

    public class DancegroupCeremonyLogic : BaseLogic
    {
        /// <summary>
        /// Target object handed to the message box for the ceremony notice callback; it is set only
        /// through GetMainLogicObj and is null until then.
        /// </summary>
        private static GameObject gameObject = null;

        #region public functions
        public DancegroupCeremonyLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncCeremonyConfig, OnSyncCeremonyConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncCermonyApplyTimes, OnSyncCeremonyApplyCount);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncCeremonyState, OnSyncCeremonyState);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterCeremonyRes, OnEnterCeremonyRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuitCeremonyRes, OnQuitCeremonyRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshCeremonyRes, OnRefreshCeremonyRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OtherPlayerEnterCeremony, OtherPlayerEnterCeremony);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OtherPlayerQuitCeremony, OtherPlayerQuitCeremony);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncCeremonyRookie, OnSyncCeremonyRookie);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StartCeremonyRes, OnStartCeremonyRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StartCeremonyFail, OnStartCeremonyFail);
        }

        public static DancegroupCeremonyLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DancegroupCeremonyLogic(netObserver);
        }

        //临时使用 getmainlogicObj
        public static void GetMainLogicObj(GameObject gameObj)
        {
            gameObject = gameObj;
        }
        #endregion

        #region net_inform
        private void OnSyncCeremonyConfig(GameMsgBase msg)
        {
            // Copies the ceremony and praise costs straight into static data; the praise duration
            // is stored as the praise cooldown time.
            GameMsg_S2C_SyncCeremonyConfig recvMsg = (GameMsg_S2C_SyncCeremonyConfig)msg;
            DanceGroupCeremonyData.m_nFreeCeremonyCount = recvMsg.m_nFreeCeremonyCount;
            DanceGroupCeremonyData.m_nCeremonyMoneyType = recvMsg.m_nCeremonyMoneyType;
            DanceGroupCeremonyData.m_nCeremonyMoneyCount = recvMsg.m_nCeremonyMoneyCount;
            DanceGroupCeremonyData.m_nFreePraiseCount = recvMsg.m_nFreePraiseCount;
            DanceGroupCeremonyData.m_nPraiseMoneyType = recvMsg.m_nPraiseMoneyType;
            DanceGroupCeremonyData.m_nPraiseMoneyCount = recvMsg.m_nPraiseMoneyCount;

            DanceGroupCeremonyData.m_nPraiseCDTime = recvMsg.m_nPraiseDuration;
        }

        private void OnSyncCeremonyApplyCount(GameMsgBase msg)
        {
            GameMsg_S2C_SyncCermonyApplyTimes recvMsg = (GameMsg_S2C_SyncCermonyApplyTimes)msg;

            // The apply count is dropped when the player has no dance group or when the group info
            // is not loaded yet.
            if (MyDanceGroupData.HasDanceGroup && MyDanceGroupData.m_MyGroupInfo != null)
            {
                MyDanceGroupData.m_MyGroupInfo.m_nCeremonyCount = recvMsg.m_nCeremonyApplyCount;
            }
        }

        private void OnSyncCeremonyState(GameMsgBase msg)
        {
            GameMsg_S2C_SyncCeremonyState recvMsg = (GameMsg_S2C_SyncCeremonyState)msg;

            // The state is stored first, whether or not a notice follows.
            DanceGroupCeremonyData.SyncGroupCeremonyState(recvMsg);
            // A notice is queued only when the ceremony function is switched on, the new state is
            // OpenState and the player is not already in a ceremony room. The message box is told
            // to call ShowCeremonyNotice on the stored gameObject.
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.DanceGroupCeremony) &&
                recvMsg.m_nCeremonyState == (int)DCeremonyState.OpenState && !DanceGroupCeremonyData.m_bHasRoom)
            {
                string tipsTitle = SystemTips.GetTipsContent("Ceremony_MsgBoxTitle");
                TipInfo tip = new TipInfo();
                tip.tips = string.Empty;
                tip.type = TipMsgType.CeremonyNotice;
                MsgBoxData.AddTipMsg(MsgBoxInfoType.Message, tipsTitle, tip, gameObject, "ShowCeremonyNotice");
            }
        }

        /// <summary>
        /// 申请进入公会庆典（世界场景到仪式场景）
        /// </summary>
        public static void DoEnterCeremony()
        {
            // Each check that fails overwrites sTipsContent, so when several apply the last one
            // wins: a player with both a room ID and a wedding room ID gets the wedding tip. Only
            // when every check passes is the enter request sent, and waiting then starts for its
            // response.
            bool canEnterCeremony = true;
            string sTipsContent = string.Empty;
            // 检查状态 ============================
            if (RoomData.RoomID != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InRoom");
            }
            if (AmusementData.m_RoomId != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InAmuse");
            }
            if (MyWeddingRoomData.m_WeddingRoomId != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InWedding");
            }
            if (DanceGroupCeremonyData.m_bHasRoom)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InCeremony");
            }
            // 大妈舞由于没有通知逻辑层，所以直接申请
            if (DanceGroupBigMamaData.m_bHadRoom)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InBigMama");
            }

            if (canEnterCeremony)
            {
                GameMsg_C2S_RequestEnterCeremony newMsg = new GameMsg_C2S_RequestEnterCeremony();
                NetworkMgr.SendMsg(newMsg);
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_EnterCeremonyRes);
            }
            else
            {
                // An empty tip text shows no box, and the request is still not sent.
                if (!string.IsNullOrEmpty(sTipsContent))
                {
                    TipsBoxMgr.ShowOKTipsBox(sTipsContent, (CallBKNoData)null);
                }
            }
        }

        private void OnEnterCeremonyRes(GameMsgBase msg)
        {
            GameMsg_S2C_EnterCeremonyRes recvMsg = (GameMsg_S2C_EnterCeremonyRes)msg;
            // Success stores the room and switches to the outdoor area as a real room, with
            // isFakeRoom false.
            if (recvMsg.m_nErrorType == 0)
            {
                DanceGroupCeremonyData.SerializeCeremonyRoom(recvMsg.m_CeremonyRoomInfo);
                MainCoroutine.mainCoroutine.StartCoroutine(SwitchToCeremonyOutRoom(false));
            }
            else
            {
                // The tip key is built from the error code, so code 3 reads the text under
                // Ceremony_EnterRes_3. Every code the server can send needs its own tip entry.
                string errorTips = SystemTips.GetTipsContent("Ceremony_EnterRes_" + recvMsg.m_nErrorType.ToString());
                TipsBoxMgr.ShowOKTipsBox(errorTips, (CallBKNoData)null);
            }
        }

        /// <summary>
        /// 申请切线（申请进入庆典假房间）
        /// </summary>
        public static void DoSwitchLine()
        {
            // Runs the same checks in the same order as DoEnterCeremony, with the same
            // last-failure-wins tip. On success it asks to switch to the line stored as this
            // group's ceremony line.
            bool canEnterCeremony = true;
            string sTipsContent = string.Empty;
            // 检查状态 ============================
            if (RoomData.RoomID != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InRoom");
            }
            if (AmusementData.m_RoomId != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InAmuse");
            }
            if (MyWeddingRoomData.m_WeddingRoomId != 0)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InWedding");
            }
            if (DanceGroupCeremonyData.m_bHasRoom)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InCeremony");
            }
            // 大妈舞由于没有通知逻辑层，所以直接申请
            if (DanceGroupBigMamaData.m_bHadRoom)
            {
                canEnterCeremony = false;
                sTipsContent = SystemTips.GetTipsContent("Ceremony_EnterFakeRoom_InBigMama");
            }

            if (canEnterCeremony)
            {
                GameMsg_C2S_SwitchLine newMSg = new GameMsg_C2S_SwitchLine();
                newMSg.m_LineId = DanceGroupCeremonyData.m_nMyGroupCeremonyLineID;
                NetworkMgr.SendMsg(newMSg);

                MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SwitchLineRes, GameMsgType.MSG_S2C_CreateRoleSuc);
            }
            else
            {
                if (!string.IsNullOrEmpty(sTipsContent))
                {
                    TipsBoxMgr.ShowOKTipsBox(sTipsContent, (CallBKNoData)null);
                }
            }
        }

        public static IEnumerator SwitchToCeremonyOutRoom(bool isFakeRoom)
        {
            // The room flags are set before any loading. During the load, m_bHasRoom already
            // blocks a second entry through the entry checks, and m_bIsCreatingRoom holds back
            // SwitchToCeremonyInRoom until the last step clears it.
            DanceGroupCeremonyData.IsFakeRoom = isFakeRoom;
            DanceGroupCeremonyData.m_bIsCreatingRoom = true;
            DanceGroupCeremonyData.m_bHasRoom = true;

            IUnityLogic controlLogic = CommonLogicData.UnityLogic;

            // Every nested step is advanced one MoveNext per frame and its yielded value is
            // dropped, so each step finishes before the next one begins.
            IEnumerator itor = controlLogic.ShowSwitching(true, 100);
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = controlLogic.DestoryAllUIAsync();
            while (itor.MoveNext())
            {
                yield return null;
            }

            // Animations of the other scenes are cleared before the outdoor ceremony set is
            // loaded.
            AnimationLoader.ClearGuideSceneAnimation();
            AnimationLoader.ClearRoomSceneAnimation();
            AnimationLoader.ClearStageSceneAnimation();
            AnimationLoader.ClearStudioSceneAnimation();
            AnimationLoader.ClearWeddingOutSceneAnimation();
            itor = AnimationLoader.LoadCeremonyOutSceneAnimation();
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = SceneLoader.LoadStageScene("stage_ceremony_outdoor");
            while (itor.MoveNext())
            {
                yield return null;
            }

            //广播场景人物变化
            ICeremonyOutScene curScene = null;
            // The explicit cast throws if the added component is not an ICeremonyOutScene; a null
            // result only skips the enter broadcast below.
            curScene = (ICeremonyOutScene)controlLogic.AddCompent(ScenceType.CeremonyOut_Scene);

            //创建其他人物，等视线内creat完。
            itor = DanceGroupCeremonyData.CreateAllCeremonyPlayer();
            while (itor.MoveNext())
            {
                yield return null;
            }

            if (curScene != null)
            {
                // Called after all ceremony players are created, with false as the second argument
                // for a first entry; RefreshCeremonyOutRoom passes true.
                curScene.PlayerEnterScene(true, false);
            }

            // The room UI is shown only while the ceremony has not started; a started ceremony
            // leaves the UI to the indoor switch, which shows ui_dancegroupceremony.
            if (!DanceGroupCeremonyData.m_bIsStartCeremony) // 如果不开启庆典
            {
                itor = controlLogic.ShowUIAsync(UIFlag.ui_dancegroupceremonyroom, null);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }

            // Cleared before the switch screen is hidden; from here a waiting
            // SwitchToCeremonyInRoom may go on.
            DanceGroupCeremonyData.m_bIsCreatingRoom = false;
            
            controlLogic.HideSwitching();
        }

        private void OnQuitCeremonyRes(GameMsgBase msg)
        {
            GameMsg_S2C_QuitCeremonyRes recvMsg = (GameMsg_S2C_QuitCeremonyRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                // The quit type, kicker ID and destination from the response are passed on
                // unchanged to the quit coroutine; a failed quit changes nothing.
                MainCoroutine.mainCoroutine.StartCoroutine(DanceGroupCeremonyData.QuitCeremonyRoom(recvMsg.m_nQuitType,
                    recvMsg.m_nKickerID, recvMsg.m_QuitTo));
            }
        }

        private void OnRefreshCeremonyRes(GameMsgBase msg)
        {
            GameMsg_S2C_RefreshCeremonyRes recvMsg = (GameMsg_S2C_RefreshCeremonyRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                DanceGroupCeremonyData.SerializeCeremonyRoom(recvMsg.m_CeremonyRoomInfo);
                MainCoroutine.mainCoroutine.StartCoroutine(RefreshCeremonyOutRoom());
            }
        }

        /// <summary>
        /// Refreshes the outdoor area in place, with no switch screen, UI teardown or scene load.
        /// It only creates the players and then sends the enter broadcast with true as the second
        /// argument. AddCompent is called again here to get the scene component, and a null result
        /// skips the broadcast.
        /// </summary>
        public static IEnumerator RefreshCeremonyOutRoom()
        {
            //创建其他人物，等视线内creat完。
            IEnumerator itor = DanceGroupCeremonyData.CreateAllCeremonyPlayer();
            while (itor.MoveNext())
            {
                yield return null;
            }

            //广播场景人物变化
            ICeremonyOutScene curScene = null;
            IUnityLogic mainLogic = CommonLogicData.UnityLogic;
            curScene = (ICeremonyOutScene)mainLogic.AddCompent(ScenceType.CeremonyOut_Scene);
            if (curScene != null)
            {
                curScene.PlayerEnterScene(true, true);
            }
        }

        void OtherPlayerEnterCeremony(GameMsgBase msg)
        {
            GameMsg_S2C_OtherPlayerEnterCeremony recvMsg = (GameMsg_S2C_OtherPlayerEnterCeremony)msg;

            // Entering players are set up in a coroutine, while a leaving player is removed at
            // once in OtherPlayerQuitCeremony.
            MainCoroutine.mainCoroutine.StartCoroutine(DanceGroupCeremonyData.EnterCeremonyPlayer(recvMsg.m_PlayerInfo));
        }

        void OtherPlayerQuitCeremony(GameMsgBase msg)
        {
            GameMsg_S2C_OtherPlayerQuitCeremony recvMsg = (GameMsg_S2C_OtherPlayerQuitCeremony)msg;

            DanceGroupCeremonyData.QuitCeremonyPlayer(recvMsg.m_nPlayerID);
        }

        private void OnSyncCeremonyRookie(GameMsgBase msg)
        {
            GameMsg_S2C_SyncCeremonyRookie recvMsg = (GameMsg_S2C_SyncCeremonyRookie)msg;

            // The role ID, rookie flag and player info go to a coroutine as they arrive, with no
            // error check.
            MainCoroutine.mainCoroutine.StartCoroutine(DanceGroupCeremonyData.SyncRookie(
                recvMsg.m_nRoleId, recvMsg.m_bIsRookie, recvMsg.m_PlayerInfo));
        }

        private void OnStartCeremonyRes(GameMsgBase msg)
        {
            GameMsg_S2C_StartCeremonyRes recvMsg = (GameMsg_S2C_StartCeremonyRes)msg;
            if (recvMsg.m_nErrorType == 0)
            {
                // The rookie list from the response replaces the stored one before the indoor
                // switch starts.
                DanceGroupCeremonyData.m_ListRookiePraiseInfos = recvMsg.m_ListRookieInfos;
                MainCoroutine.mainCoroutine.StartCoroutine(SwitchToCeremonyInRoom());
            }
        }

        private void OnStartCeremonyFail(GameMsgBase msg)
        {
            GameMsg_S2C_StartCeremonyFail recvMsg = (GameMsg_S2C_StartCeremonyFail)msg;

            // The tip key is the error code appended to Ceremony_StartRes_, e.g.
            // Ceremony_StartRes_2. Pressing OK then leaves the ceremony for the world through
            // DoQuitCeremony.
            string tipsContent = SystemTips.GetTipsContent("Ceremony_StartRes_" + recvMsg.m_nErrorType.ToString());
            TipsBoxMgr.ShowOKTipsBox(tipsContent, DoQuitCeremony);
        }

        public static IEnumerator SwitchToCeremonyInRoom()
        {
            IUnityLogic controlLogic = CommonLogicData.UnityLogic;
            MediaPlayerMgr.StopMusic();
            // StartCeremony and the hiding of chat bubbles run at once, before the wait below,
            // while the outdoor area may still be loading.
            DanceGroupCeremonyData.StartCeremony();
            DanceGroupCeremonyData.HidePlayerChatBubble();

            // Waits until SwitchToCeremonyOutRoom has cleared m_bIsCreatingRoom, so the indoor
            // load never overlaps an outdoor one still in progress.
            while (DanceGroupCeremonyData.m_bIsCreatingRoom)
            {
                yield return null;
            }

            IEnumerator itor = controlLogic.ShowSwitching(true, 100);
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = controlLogic.DestoryAllUIAsync();
            while (itor.MoveNext())
            {
                yield return null;
            }

           
            // Unlike the outdoor switch, this also clears the outdoor ceremony animations, and no
            // new animation set is loaded before the indoor scene.
            AnimationLoader.ClearGuideSceneAnimation();
            AnimationLoader.ClearRoomSceneAnimation();
            AnimationLoader.ClearStageSceneAnimation();
            AnimationLoader.ClearStudioSceneAnimation();
            AnimationLoader.ClearWeddingOutSceneAnimation();
            AnimationLoader.ClearCeremonyOutSceneAnimation();

            itor = SceneLoader.LoadStageScene("stage_ceremony_indoor");
            while (itor.MoveNext())
            {
                yield return null;
            }

            //广播场景人物变化
            ICeremonyInScene tempScene = null;
            // A null component skips the player enter step, but the ceremony UI is still shown.
            tempScene = (ICeremonyInScene)controlLogic.AddCompent(ScenceType.CeremonyIn_Scene);
            if (tempScene != null)
            {
                // Players enter through the scene's own coroutine, stepped a frame at a time like
                // the others.
                itor = tempScene.IEPlayerEnterScene();
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }

            itor = controlLogic.ShowUIAsync(UIFlag.ui_dancegroupceremony, null);
            while (itor.MoveNext())
            {
                yield return null;
            }
            // FinishCeremony runs only after the indoor UI is shown, and then the switch screen is
            // hidden.
            DanceGroupCeremonyData.FinishCeremony();
            controlLogic.HideSwitching();
        }

        void DoQuitCeremony()
        {
            // Quits with 0 as the quit type and kicker ID and the world as destination; this is
            // the OK callback of the start-failure tip.
            MainCoroutine.mainCoroutine.StartCoroutine(DanceGroupCeremonyData.QuitCeremonyRoom(0, 0,
                ECeremonyRoomQuitTo.QuitTo_World));
        }
        #endregion
    }
    #endregion
}
