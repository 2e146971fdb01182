/*
 * Receives the BigMama activity's server messages and turns them into state in
 * DanceGroupBigMamaData or into UI. RegistNetMessage binds six message types to handlers, and each
 * handler casts its message to the concrete type. A successful fight request prepares the room and
 * starts BigMamaToMatch, which replaces the BigMama scene with the match scene. Reward results
 * update the reward flags and open the reward window.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Vehicle;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using System.Collections.Generic;

namespace PrideLor.Client.Logic.DanceGroup
{
    public class DanceGroupBigMamaLogic : BaseLogic
    {
        public DanceGroupBigMamaLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncBigMamaConfig, OnGetBigMamaConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncBigMamaStageInfo, OnGetBigMamaStageInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeBigMamaState, OnGetBigMamaState);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BigMamaIntroduce, OnGetBigMamaRule);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestFightBigMamaRes, OnGetStartFightBigMama);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestGetBigMamaRewardRes, OnGetBigMamaReward);
        }

        public static DanceGroupBigMamaLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DanceGroupBigMamaLogic(netObserver);
        }

        private void OnGetBigMamaConfig(GameMsgBase msg)
        {
            GameMsg_S2C_SyncBigMamaConfig tempMsg = (GameMsg_S2C_SyncBigMamaConfig)msg;

            // The state is applied first. The winner details that follow are applied only when
            // that state is 2.
            DanceGroupBigMamaData.NoticeBigMamaState(tempMsg.m_nCurState);

            if (tempMsg.m_nCurState == 2)
            {
                DanceGroupBigMamaData.SyncBigMamaSuccessInfo(tempMsg.m_nBeaterType, tempMsg.m_strRoleName, tempMsg.m_nRewardState);
            }
        }

        private void OnGetBigMamaStageInfo(GameMsgBase msg)
        {
            GameMsg_S2C_SyncBigMamaStageInfo tempMsg = (GameMsg_S2C_SyncBigMamaStageInfo)msg;
            // The activity state is checked before NoticeBigMamaState(2) changes it. Only a defeat
            // seen during state 1 sets the reward state to 1; otherwise the current reward state
            // is passed back unchanged.
            if (tempMsg.m_bBigMamaAllLose)
            {
                if (DanceGroupBigMamaData.m_nCurActivityState == 1)
                {
                    //如果当前正在活动期间，则立马发放奖励
                    DanceGroupBigMamaData.m_nRewardState = 1;
                }
                DanceGroupBigMamaData.NoticeBigMamaState(2);
                DanceGroupBigMamaData.SyncBigMamaSuccessInfo(tempMsg.m_nBeaterType, tempMsg.m_strRoleName, DanceGroupBigMamaData.m_nRewardState);
            }
            else
            {
                DanceGroupBigMamaData.SyncBigMamaStageInfo(tempMsg.m_nCurRound, tempMsg.m_nCurMode, tempMsg.m_nTargetScore);
            }
        }

        private void OnGetBigMamaState(GameMsgBase msg)
        {
            GameMsg_S2C_NoticeBigMamaState tempMsg = (GameMsg_S2C_NoticeBigMamaState)msg;
            DanceGroupBigMamaData.NoticeBigMamaState(tempMsg.m_nState);
        }

        private void OnGetBigMamaRule(GameMsgBase msg)
        {
            GameMsg_S2C_BigMamaIntroduce tempMsg = (GameMsg_S2C_BigMamaIntroduce)msg;
            DanceGroupBigMamaData.m_strRule = tempMsg.m_strRule;
        }

        private void OnGetStartFightBigMama(GameMsgBase msg)
        {
            GameMsg_S2C_RequestFightBigMamaRes tempMsg = (GameMsg_S2C_RequestFightBigMamaRes)msg;
            // Error 0 means success. For other errors the tip key ends in the error value, so
            // error 3 reads "BigMama_StartFightRes_3".
            if (tempMsg.m_nErrorType == 0)
            {
                DanceGroupBigMamaData.m_bCurStageWin = false;
                RoomData.SerializeBigMamaRoom(tempMsg.m_RoomInfo);
                RoomData.PrepareRoom(false, tempMsg.m_RoomInfo.m_nSceneID, tempMsg.m_RoomInfo.m_nSongID, (SongMode)tempMsg.m_RoomInfo.m_nMode, (SongLevel)tempMsg.m_RoomInfo.m_nLevel, tempMsg.m_strCheckKey, tempMsg.m_szStage);

                //AddCoroutine
                MainCoroutine.mainCoroutine.StartCoroutine(BigMamaToMatch(tempMsg.m_szStage));
            }
            else
            {
                string tempStr = SystemTips.GetTipsContent("BigMama_StartFightRes_" + tempMsg.m_nErrorType);
                TipsBoxMgr.ShowOKTipsBox(tempStr);
            }
        }

        private void OnGetBigMamaReward(GameMsgBase msg)
        {
            GameMsg_S2C_RequestGetBigMamaRewardRes tempMsg = (GameMsg_S2C_RequestGetBigMamaRewardRes)msg;
            if (tempMsg.m_nErrorType == 0)
            {
                // Claiming the formal reward sets state 2, which stops the success chat because
                // SendBigMamaSucChat needs state 1.
                if (!tempMsg.m_bIsGuideReward)
                {//正式奖励
                    DanceGroupBigMamaData.m_nRewardState = 2;
                }
                else
                {
                    DanceGroupBigMamaData.m_bGetGuideReward = true;
                }

                // Contribution is added to the same reward info, so a single window shows it with
                // the other rewards.
                if (tempMsg.m_nContribution > 0)
                {
                    tempMsg.m_RewardInfo.AddNumericalReward(ItemNumerical_Type.Contribution, (int)tempMsg.m_nContribution);
                }

                string tempTitle = SystemTips.GetTipsContent("RewardWithVip_Title");
                string tempMsgContent = null;
                // The guide score text is used only for a guide reward after the guide was
                // skipped.
                if (tempMsg.m_bIsGuideReward && DanceGroupBigMamaData.m_bSkipGuide)
                {//跳过引导，单独引导评分提示
                    tempMsgContent = SystemTips.GetTipsContent("BigMama_GuideReward");
                }
                else
                {
                    tempMsgContent = SystemTips.GetTipsContent("RewardWithVip_Content");
                }
                byte tempShowSource = 8;

                RewardWithVipWndParam rewardWithVipWndParam = new RewardWithVipWndParam(
                    tempTitle, tempMsgContent, tempShowSource);
                rewardWithVipWndParam.m_ListRewards.Add(tempMsg.m_RewardInfo);
                var mgr = CommonLogicData.UnityLogic;
                mgr.ShowUISync(UIFlag.ui_rewardwithvip, rewardWithVipWndParam);
            }
            else
            {
                string tempStr = SystemTips.GetTipsContent("BigMama_GetRewardRes_" + tempMsg.m_nErrorType);
                TipsBoxMgr.ShowOKTipsBox(tempStr);
            }
        }

        /// <summary>
        /// The steps run in order. Music stops and the loading screen shows first. RoomData is then
        /// flagged as in a match, and the code waits for room creation to finish before destroying
        /// the UI. The BigMama dancers and main player are reset before the match room players are
        /// created. Downloads stop before the match loads, and the loading UI is removed last.
        /// </summary>
        private System.Collections.IEnumerator BigMamaToMatch(byte[] stageInfo)
        {
            System.Collections.IEnumerator itor = null;

            IUnityLogic controlLogic = CommonLogicData.UnityLogic;

            MediaPlayer.MediaPlayerMgr.StopMusic();

            itor = LoadingStageMgr.Instance.ShowLoadingStage();
            while (itor.MoveNext()) { yield return null; }

            RoomData.HasInMatch = true;
            RoomData.HasInEquip = false;
            while (RoomData.IsCreatingRoom) { yield return null; }
            controlLogic.DestoryAllUI();

            //销毁BigMama伴舞和房间
            itor = DanceGroupBigMamaData.DestroyBigMamaPlayer();
            while (itor.MoveNext()) { yield return null; }
            DanceGroupBigMamaData.DestroyRoom();

            itor = RoomData.CreateAllRoomPlayer();
            while (itor.MoveNext()) { yield return null; }

            WWWDownLoader.StopAll();
            LoadingMgr.RequestProgressMsg(10);
            itor = controlLogic.LoadMatch(stageInfo);
            while (itor.MoveNext()) { yield return null; }

            LoadingStageMgr.Instance.OnDestroyUI();
        }
    }
}
