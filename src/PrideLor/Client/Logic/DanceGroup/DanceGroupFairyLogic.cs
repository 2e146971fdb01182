/*
 * Registers handlers for fairy land server messages and writes each one into DanceGroupFairyData,
 * so the window always reads the latest values from there. Each handler casts the base message to
 * the type it was registered for. The enter reply fills the level, challenge, reward and guide
 * state. It then starts a coroutine that hides the switch behind a loading screen, loads the fairy
 * land scene, adds the scene components and opens the window.
 */
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// Maps fairy land server messages onto DanceGroupFairyData, and takes the player into the fairy land.
    /// </summary>
    public class DanceGroupFairyLogic : BaseLogic
    {
        public DanceGroupFairyLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        /// <summary>
        /// Only builds a new instance on the given observer.
        /// </summary>
        public static DanceGroupFairyLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DanceGroupFairyLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            // The base registrations run before the fairy land handlers are added.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterFairyLandRes, OnEnterFairyLand);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLAND_RANK, OnFairyRank);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLAND_RANK_CONFIG, OnFairyRankConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLAND_STORAGEBOX_INFO, OnFairyStorage);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLAND_CHAPTER_INFO, OnFairyLevelInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLandChanllegeTimesNotify, OnFairyChallengeTimes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLandCurrentChapterNotify, OnFairyCurLevel);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FAIRYLandChapterScoreNotify, OnFairyScore);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FairyLandResetZero, OnFairyResetZero);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FairyLandBuyChanllengeTimes, OnFairyBuyChallenge);
        }

        private void OnEnterFairyLand(GameMsgBase msg)
        {
            GameMsg_S2C_EnterFairyLandRes tempMsg = (GameMsg_S2C_EnterFairyLandRes)msg;
            // The state byte is cast straight to FairyState.
            DanceGroupFairyData.m_FairyState = (FairyState)tempMsg.m_nState;
            // Goes through SetCurLevel, so the score resets only when the level changes.
            DanceGroupFairyData.SetCurLevel(tempMsg.m_nCurLevelId);
            DanceGroupFairyData.m_nMaxLevel = tempMsg.m_nMaxLevel;
            DanceGroupFairyData.m_nLeftChallenge = tempMsg.m_nLeftChallenge;
            DanceGroupFairyData.m_nMaxChallenge = tempMsg.m_nMaxChallenge;
            DanceGroupFairyData.m_HasLastReward = tempMsg.m_bHasLastReward;
            // The guide step is taken as sent; NONE means no guide.
            DanceGroupFairyData.m_CurGuideStep = (FairyGuideStep)tempMsg.m_nGuideStep;

            // The scene switch runs on the shared MainCoroutine runner.
            MainCoroutine.mainCoroutine.StartCoroutine(GoToFairyLand());
        }

        /// <summary>
        /// The window opens after the scene has its FairyScene, since it builds its level map from the scene.
        /// </summary>
        private IEnumerator GoToFairyLand()
        {
            IUnityLogic controlLogic = CommonLogicData.UnityLogic;

            IEnumerator itor = controlLogic.ShowSwitching(true, 100);
            // Each sub-iterator is drained by hand, one step per frame; the values it yields are
            // not passed on, so every step takes at least one frame.
            while (itor.MoveNext()) { yield return null; }

            // The old UI is destroyed before the new scene loads.
            itor = controlLogic.DestoryAllUIAsync();
            while (itor.MoveNext()) { yield return null; }

            // The load must finish before CSceneBehaviour.Current refers to the fairy land scene.
            itor = SceneLoader.LoadStageScene("fairyland");
            while (itor.MoveNext()) { yield return null; }

            // With no current scene, the components are skipped but the window still opens.
            if (CSceneBehaviour.Current != null)
            {
                FairyScene scene = CSceneBehaviour.Current.gameObject.AddComponent<FairyScene>();
                CSceneBehaviour.Current.gameObject.AddComponent<FairyOperation>();
                // Runs after both components are added, so FairyOperation already exists when the
                // player enters.
                scene.PlayerEnterScene(true);
            }

            itor = controlLogic.ShowUIAsync(UIFlag.ui_dancegroup_fairy, null);
            while (itor.MoveNext()) { yield return null; }

            // The switching screen is hidden only after the window has finished opening.
            controlLogic.HideSwitching();
        }

        private void OnFairyRank(GameMsgBase msg)
        {
            GameMsg_S2C_FairyRank tempMsg = (GameMsg_S2C_FairyRank)msg;
            // The type byte is cast to the rank type; the part is buffered, and the list for that
            // type is replaced once the last part arrives.
            DanceGroupFairyData.AddRankPart((DanceGroupFairyRankType)tempMsg.m_nType, tempMsg.m_ListRank, tempMsg.m_IsFinishList);
        }

        private void OnFairyRankConfig(GameMsgBase msg)
        {
            GameMsg_S2C_FairyRankConfig tempMsg = (GameMsg_S2C_FairyRankConfig)msg;
            // This text survives ClearFairyData and is only cleared by ClearAllData.
            DanceGroupFairyData.m_StrRankRule = tempMsg.m_strRule;
        }

        private void OnFairyStorage(GameMsgBase msg)
        {
            GameMsg_S2C_FairyStorageBoxInfo tempMsg = (GameMsg_S2C_FairyStorageBoxInfo)msg;
            // The message's dictionary object is stored as it is, replacing the old one.
            DanceGroupFairyData.m_DicStorageItems = tempMsg.m_DicItems;
        }

        private void OnFairyLevelInfo(GameMsgBase msg)
        {
            GameMsg_S2C_FairyLevelInfo tempMsg = (GameMsg_S2C_FairyLevelInfo)msg;
            DanceGroupFairyData.SetLevelInfo(tempMsg.m_LevelInfo);
        }

        private void OnFairyChallengeTimes(GameMsgBase msg)
        {
            GameMsg_S2C_FairyChallengeTimesNotify tempMsg = (GameMsg_S2C_FairyChallengeTimesNotify)msg;
            // Both counts are overwritten together from the notify.
            DanceGroupFairyData.m_nLeftChallenge = tempMsg.m_nLeftChallenge;
            DanceGroupFairyData.m_nMaxChallenge = tempMsg.m_nMaxChallenge;
        }

        private void OnFairyCurLevel(GameMsgBase msg)
        {
            GameMsg_S2C_FairyCurrentChapterNotify tempMsg = (GameMsg_S2C_FairyCurrentChapterNotify)msg;
            DanceGroupFairyData.SetCurLevel(tempMsg.m_nCurLevelId);
        }

        private void OnFairyScore(GameMsgBase msg)
        {
            GameMsg_S2C_FairyChapterScoreNotify tempMsg = (GameMsg_S2C_FairyChapterScoreNotify)msg;
            // The score is written directly, without the level check that SetLevelInfo makes.
            DanceGroupFairyData.m_nCurLevelScore = tempMsg.m_nScore;
        }

        private void OnFairyResetZero(GameMsgBase msg)
        {
            // A reset notify refills the remaining challenges to the stored maximum.
            DanceGroupFairyData.ResetChallengeTimes();
        }

        private void OnFairyBuyChallenge(GameMsgBase msg)
        {
            GameMsg_S2C_FairyBugChallenge tempMsg = (GameMsg_S2C_FairyBugChallenge)msg;
            // Passes the result on so a pending need-charge callback is used or dropped.
            DanceGroupFairyData.OnBuyChallengeTimes((FairyBugChallengeRes)tempMsg.m_Res);
        }
    }
}
