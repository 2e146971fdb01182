using System;
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// xUnit runs the constructor before each test and Dispose after it, so the static data set up
    /// below is renewed for every test.
    /// </summary>
    public class DanceGroupUITests : IDisposable
    {
        NetMsgObserver m_Logic = new NetMsgObserver();
        PlayerBase m_Me;
        GameObject m_Scene;
        FakeUnityLogic m_Fake;

        public DanceGroupUITests()
        {
            DanceGroupBigMamaLogic.CreateLogic(m_Logic).RegistNetMessage();
            DanceGroupFairyLogic.CreateLogic(m_Logic).RegistNetMessage();
            MainCoroutine.InitMainCoroutine();
            // The fake is kept in a field so tests can let it open windows and read the calls it
            // recorded.
            m_Fake = FakeUnityLogic.Register();
            m_Scene = new GameObject("scene");
            m_Scene.AddComponent<CSceneBehaviour>();
            // The scene object carries CSceneBehaviour and FairyOperation for the fairy land flow.
            // Dispose destroys it, along with whatever scene CSceneBehaviour.Current points to by
            // then.
            m_Scene.AddComponent<FairyOperation>();
            DanceGroupFairyData.ClearAllData();
            m_Me = new GameObject("me").AddComponent<PlayerBase>();
            m_Me.RoleAttr = new PlayerAttr { RoleID = 7, RoleName = "Ann", CurLineName = "Line 2" };
            CommonLogicData.MainPlayer = m_Me;
            DanceGroupBigMamaData.DestroyWholeRoom();
            // By default a boss guide is needed and not yet skipped or rewarded. Tests that want
            // the plain room add BigMamaComplete to the finished guides.
            DanceGroupBigMamaData.m_bNeedGuide = true;
            DanceGroupBigMamaData.m_bSkipGuide = false;
            DanceGroupBigMamaData.m_bGetGuideReward = false;
            TipsBoxMgr.s_Boxes.Clear();
        }

        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            UnityEngine.Object.Destroy(m_Me.gameObject);
            UnityEngine.Object.Destroy(m_Scene);
            // Entering the fairy land can replace the current scene, so that scene is destroyed as
            // well when one exists.
            UnityEngine.Object.Destroy(CSceneBehaviour.Current != null ? CSceneBehaviour.Current.gameObject : null);
            CommonLogicData.MainPlayer = null;
        }

        /// <summary>
        /// Shows the window synchronously and runs one short step so its show logic runs before the
        /// test reads it.
        /// </summary>
        static T Open<T>(UIFlag flag) where T : UIWnd
        {
            UIMgr.ShowUISync(flag);
            T wnd = Wire.Window<T>(flag);
            EngineLoop.Step(0.02f);
            return wnd;
        }

        /// <summary>
        /// Decodes a message from the body and asserts that the observer had a handler for it.
        /// </summary>
        void ReceiveInLogic<T>(NetWriteBuffer body) where T : GameMsgBase, new()
        {
            Assert.True(m_Logic.ProcessMsg(Wire.Decode<T>(body)));
        }

        static void Click(Component wnd, string path)
        {
            wnd.transform.Find(path).gameObject.SendMessage("OnClick");
        }

        static bool Active(Component wnd, string path)
        {
            return wnd.transform.Find(path).gameObject.activeSelf;
        }

        static bool Enabled(Component wnd, string path)
        {
            return wnd.transform.Find(path).GetComponent<UIImageButton>().isEnabled;
        }

        static string Text(Component wnd, string path)
        {
            return wnd.transform.Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Steps the engine in 0.1-second steps until at least the given time has passed. Float
        /// rounding may add one extra step.
        /// </summary>
        static void Seconds(float seconds)
        {
            for (float t = 0f; t < seconds; t += 0.1f)
            {
                EngineLoop.Step(0.1f);
            }
        }

        [Fact]
        public void BigMamaRoomShowsTheBeatenBossAndClaimsTheGroupReward()
        {
            // Marking the guide as finished keeps the guide from opening in the room.
            m_Me.RoleAttr.m_ListFinishedGuide.Add(GuideType.BigMamaComplete);
            // The synced config names Mia as the player who beat the boss. The room then enables
            // the reward with its effect, and clicking Fight gives a tip naming her instead of
            // starting a fight.
            m_Logic.ProcessMsg(Wire.Decode<GameMsg_S2C_SyncBigMamaConfig>(Wire.Body((byte)2, (byte)2, "Mia", (byte)1)));
            using (Loopback server = new Loopback())
            {
                DanceGroup_BigMamaRoomWnd wnd = Open<DanceGroup_BigMamaRoomWnd>(UIFlag.ui_dancegroupbigmama);

                Assert.False(Active(wnd, "Guide"));
                Assert.Equal("Line 2", Text(wnd, "NeedHide/Line"));
                Assert.True(Enabled(wnd, "Reward") && Active(wnd, "Reward/Effect") && Enabled(wnd, "Fight"));
                Click(wnd, "Fight");
                Assert.Equal("Your group beat the boss thanks to Mia: claim your reward.", TipsBoxMgr.s_Boxes[0].m_strContent);

                Click(wnd, "Reward");
                server.Read(GameMsgType.MSG_C2S_RequestGetBigMamaReward);
                // The claim reply goes to the logic, to update the stored state, and to the
                // window, to redraw it. Afterwards the reward button is disabled and its effect
                // hidden.
                GameMsgBase reply = Wire.Decode<GameMsg_S2C_RequestGetBigMamaRewardRes>(Wire.Body((byte)0, false, 0u, (ushort)0, 0, 0));
                m_Logic.ProcessMsg(reply);
                Wire.Deliver(wnd, reply);
                Assert.False(Enabled(wnd, "Reward") || Active(wnd, "Reward/Effect"));

                // A state notice with value 0 makes the window ask the server for stage info.
                Wire.Deliver(wnd, Wire.Decode<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)0)));
                server.Read(GameMsgType.MSG_C2S_RequestBigMamaStageInfo);
            }
        }

        [Fact]
        public void BigMamaGuideScoresThreeBallsAndSkippingAsksForTheSkipReward()
        {
            using (Loopback server = new Loopback())
            {
                DanceGroup_BigMamaRoomWnd wnd = Open<DanceGroup_BigMamaRoomWnd>(UIFlag.ui_dancegroupbigmama);
                // Opening the room while a guide is needed reports the guide as complete at once
                // and enters guide mode, with the normal Fight button hidden.
                server.Read(GameMsgType.MSG_C2S_CompleteBigMamaGuide);
                Assert.False(DanceGroupBigMamaData.CheckNeedGuid());
                Assert.True(DanceGroupBigMamaData.m_bInGuide && Active(wnd, "Guide") && !Active(wnd, "Fight"));
                Assert.Equal("Welcome to the boss challenge! Let me show you how it works.", Text(wnd, "Guide/Story/Content"));

                Click(wnd, "Guide/Story/Next");
                Click(wnd, "Guide/Story/Next");
                PlayMakerFSM fsm = wnd.transform.Find("Guide").GetComponent<PlayMakerFSM>();
                // Two Next clicks finish the story and send ShowFightBtn to the guide's state
                // machine.
                Assert.Equal(new[] { "ShowFightBtn" }, fsm.m_SentEvents);
                Click(wnd, "Guide/Room/Fight");
                Seconds(1.5f);
                Assert.True(Active(wnd, "Guide/Stage") && !Enabled(wnd, "Guide/Room/Fight"));
                Assert.Equal("Ann", Text(wnd, "Guide/Stage/Name"));

                // Ball1 is clicked twice among the three balls. The assertions expect a score of
                // 1500 and a bar at 0.75, and the FSM gets ShowTarget as its second event.
                foreach (string ball in new[] { "Ball1", "Ball1", "Ball2", "Ball3" })
                {
                    Click(wnd, "Guide/Stage/" + ball);
                }
                Assert.Equal("1500", Text(wnd, "Guide/Stage/Score"));
                Assert.Equal(0.75f, wnd.transform.Find("Guide/Stage/Bar/Fill").GetComponent<UISprite>().fillAmount);
                Assert.Equal("ShowTarget", fsm.m_SentEvents[1]);

                Click(wnd, "Guide/Skip");
                // Confirming the skip asks for the skip reward with byte 1. After 1.5 seconds the
                // guide closes and the normal room is back.
                TipsBoxMgr.Answer(true);
                Assert.Equal(1, server.Read(GameMsgType.MSG_C2S_RequestBigMamaGuideReward).GetByte());
                Seconds(1.5f);
                Assert.False(DanceGroupBigMamaData.m_bInGuide || Active(wnd, "Guide"));
                Assert.True(Active(wnd, "NeedHide") && Active(wnd, "Help"));
            }
        }

        [Fact]
        public void BigMamaButtonsFollowTheStateAndAnNpcWinPlaysItsStoryBeforeTheClaim()
        {
            m_Me.RoleAttr.m_ListFinishedGuide.Add(GuideType.BigMamaComplete);
            using (Loopback server = new Loopback())
            {
                DanceGroup_BigMamaRoomWnd wnd = Open<DanceGroup_BigMamaRoomWnd>(UIFlag.ui_dancegroupbigmama);
                // With no state synced yet, the reward is hidden and Fight is disabled.
                Assert.False(Active(wnd, "Reward") || Enabled(wnd, "Fight"));

                m_Logic.ProcessMsg(Wire.Decode<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)1)));
                // State 1 and stage info with target 90000 enable Fight and keep Reward disabled.
                GameMsgBase stage = Wire.Decode<GameMsg_S2C_SyncBigMamaStageInfo>(Wire.Body((ushort)3, (byte)1, 90000u, false, (byte)0, ""));
                m_Logic.ProcessMsg(stage);
                Wire.Deliver(wnd, stage);
                Assert.Equal("90000", Text(wnd, "Announce/Target"));
                Assert.True(Enabled(wnd, "Fight") && !Enabled(wnd, "Reward"));
                // PhoneOS is global and is written as the byte in the fight request, 2 here.
                CommonValue.PhoneOS = 2;
                Click(wnd, "Fight");
                Assert.Equal(2, server.Read(GameMsgType.MSG_C2S_RequestFightBigMama).GetByte());

                // Stage info with the flag set makes Reward point the player to an NPC through a
                // tip. Fight then hides NeedHide and plays the story, and the second Next sends
                // the claim and brings the room back.
                GameMsgBase lost = Wire.Decode<GameMsg_S2C_SyncBigMamaStageInfo>(Wire.Body((ushort)0, (byte)0, 0u, true, (byte)0, ""));
                m_Logic.ProcessMsg(lost);
                Wire.Deliver(wnd, lost);
                Click(wnd, "Reward");
                Assert.Equal("Talk to Xiao Lian to claim your reward.", TipsBoxMgr.s_Boxes[0].m_strContent);
                Click(wnd, "Fight");
                Assert.False(Active(wnd, "NeedHide"));
                Click(wnd, "Story/Next");
                Click(wnd, "Story/Next");
                server.Read(GameMsgType.MSG_C2S_RequestGetBigMamaReward);
                Assert.True(Active(wnd, "NeedHide") && !Active(wnd, "Story"));
            }
        }

        [Fact]
        public void ClosingTheBigMamaRulesMovesTheGuideOnlyWhileInIt()
        {
            m_Me.RoleAttr.m_ListFinishedGuide.Add(GuideType.BigMamaComplete);
            int heard = 0;
            Callback onHelp = () => heard++;
            Messenger.AddListener("BIGMAMA_GUIDE_SHOWHELP", onHelp);
            // The rule text is static data and is copied into Rule/Content when Help opens.
            DanceGroupBigMamaData.m_strRule = "Dance well.";
            DanceGroup_BigMamaRoomWnd wnd = Open<DanceGroup_BigMamaRoomWnd>(UIFlag.ui_dancegroupbigmama);

            Click(wnd, "Help");
            Assert.Equal("Dance well.", Text(wnd, "Rule/Content"));
            Click(wnd, "Rule/Close");
            // Closing the rules raises BIGMAMA_GUIDE_SHOWHELP only while m_bInGuide is set, so of
            // the two closes only the second counts. The flag is cleared again because it is
            // static.
            DanceGroupBigMamaData.m_bInGuide = true;
            Click(wnd, "Help");
            Click(wnd, "Rule/Close");
            DanceGroupBigMamaData.m_bInGuide = false;
            Messenger.RemoveListener("BIGMAMA_GUIDE_SHOWHELP", onHelp);
            Assert.Equal(1, heard);
            Assert.False(Active(wnd, "Rule"));
        }

        /// <summary>
        /// Sends an enter-fairy-land reply with the given state, current level, challenges left and
        /// guide step. The 10 is passed as fixed, 5 is the challenge total shown as "left/5", and
        /// the reply is followed by 0.2 seconds of steps.
        /// </summary>
        void Enter(byte state, int curLevel, int left, byte guideStep)
        {
            m_Logic.ProcessMsg(Wire.Decode<GameMsg_S2C_EnterFairyLandRes>(Wire.Body(state, curLevel, 10, left, 5, true, guideStep)));
            Seconds(0.2f);
        }

        [Fact]
        public void EnteringTheFairyLandKeepsItsStateAndOpensTheFairyWindowOnItsScene()
        {
            // Lets the fake open windows so the fairy window really appears after the scene
            // change.
            m_Fake.m_bOpenWindows = true;
            using (Loopback server = new Loopback())
            {
                DanceGroupFairyData.RequestGoToFairy(new BackToWorldData());
                server.Read(GameMsgType.MSG_C2S_EnterFairyLand);
                // State 1, level 3, 2 challenges left and guide step 1 are expected to give state
                // Start, level 3 and the OpenLevel guide. The fake records the switch in this
                // order: show switching, destroy all UI, show UI, hide switching.
                Enter(1, 3, 2, 1);

                Assert.Equal(FairyState.Start, DanceGroupFairyData.m_FairyState);
                Assert.Equal(3, DanceGroupFairyData.m_nCurLevelId);
                Assert.Equal("fairyland", CSceneBehaviour.Current.gameObject.name);
                Assert.NotNull(CSceneBehaviour.Current.GetComponent<FairyScene>());
                Assert.Equal(PlayerStyleType.World, m_Me.CurrentStyle);
                Assert.Equal(new[] { "ShowSwitching", "DestoryAllUIAsync", "ShowUIAsync", "HideSwitching" }, m_Fake.Names.ToArray());

                DanceGroupFairyCtrl wnd = Wire.Window<DanceGroupFairyCtrl>(UIFlag.ui_dancegroup_fairy);
                Assert.Equal("Challenges left: 2/5", Text(wnd, "Main/ChallengeCount"));
                Assert.True(Active(wnd, "Main/LastRank/Tip") && Active(wnd, "Guide/OpenLevel") && !Active(wnd, "Stage"));

                // Level 4 lies above current level 3. Clicking it still requests that chapter and
                // opens the stage with the Challenge guide, but also gives the "not reached" tip.
                CSceneBehaviour.Current.transform.Find("Level4").gameObject.SendMessage("OnClick");
                Assert.Equal(4, server.Read(GameMsgType.MSG_C2S_FairyLandChapterInfo).GetInt());
                Assert.True(Active(wnd, "Stage") && Active(wnd, "Guide/Challenge"));
                Assert.Equal("Your group has not reached this level yet.", TipsBoxMgr.s_Boxes[0].m_strContent);

                // The rank button asks for rank type 0.
                Click(wnd, "Main/Rank");
                Assert.Equal(0, server.Read(GameMsgType.MSG_C2S_FairyLandRank).GetByte());
            }
        }

        [Fact]
        public void FairyRankPartsMakeOneListOnlyWithTheLastPart()
        {
            // Rank parts gather until one arrives with the last flag set. The first part alone
            // leaves the list empty, and the second completes it as Ann then Bo.
            ReceiveInLogic<GameMsg_S2C_FairyRank>(Wire.Body((byte)1, false, (ushort)1, "Ann", 900u));
            Assert.Empty(DanceGroupFairyData.GetRankList(DanceGroupFairyRankType.LastScore));
            ReceiveInLogic<GameMsg_S2C_FairyRank>(Wire.Body((byte)1, true, (ushort)1, "Bo", 800u));
            // Type 0 fills the current-score list, which is kept apart from the last-score list.
            ReceiveInLogic<GameMsg_S2C_FairyRank>(Wire.Body((byte)0, true, (ushort)1, "Cy", 700u));

            DanceGroupFairyRank panel = new GameObject("rank").AddComponent<DanceGroupFairyRank>();
            UILabel rows = panel.gameObject.AddComponent<UILabel>();
            Fields.Set(panel, "m_LabelList", rows);
            panel.RefreshRankList(DanceGroupFairyRankType.LastScore);
            // Each row is written as position, name and score, with a trailing newline.
            Assert.Equal("1 Ann 900\n2 Bo 800\n", rows.text);
            Assert.Equal("Cy", DanceGroupFairyData.GetRankList(DanceGroupFairyRankType.CurScore)[0].m_strName);
            UnityEngine.Object.Destroy(panel.gameObject);
        }

        [Fact]
        public void FairyGuideRunsItsStepsOnceAndRestartsOnlyByReGuide()
        {
            List<FairyGuideStep> steps = new List<FairyGuideStep>();
            // ReGuide restarts at OpenLevel. Each NextGuideStep goes on by one through CreateTeam
            // and OpenStorage to NONE, and a call at NONE stays at NONE.
            DanceGroupFairyData.ReGuide();
            for (int i = 0; i < 5; i++)
            {
                steps.Add(DanceGroupFairyData.m_CurGuideStep);
                DanceGroupFairyData.NextGuideStep();
            }
            Assert.Equal(new[] { FairyGuideStep.OpenLevel, FairyGuideStep.Challenge, FairyGuideStep.CreateTeam, FairyGuideStep.OpenStorage, FairyGuideStep.NONE }, steps);
            Assert.Equal(FairyGuideStep.NONE, DanceGroupFairyData.m_CurGuideStep);
        }

        [Fact]
        public void FairyChallengeTimesScoresAndChargeOfferFollowTheServer()
        {
            // Starts with one challenge left, so buying more is checked against server replies.
            Enter(1, 3, 1, 0);
            int offers = 0;
            // Across two purchase requests and four replies, the test expects the offer callback
            // to run only once.
            DanceGroupFairyData.BuyChallengeTimes(() => offers++);
            ReceiveInLogic<GameMsg_S2C_FairyBugChallenge>(Wire.Body((byte)0));
            ReceiveInLogic<GameMsg_S2C_FairyBugChallenge>(Wire.Body((byte)2));
            DanceGroupFairyData.BuyChallengeTimes(() => offers++);
            ReceiveInLogic<GameMsg_S2C_FairyBugChallenge>(Wire.Body((byte)2));
            ReceiveInLogic<GameMsg_S2C_FairyBugChallenge>(Wire.Body((byte)2));
            Assert.Equal(1, offers);

            // Reset-zero restores the left challenges to the total of 5.
            ReceiveInLogic<GameMsg_S2C_FairyResetZero>(Wire.Body());
            Assert.Equal(5, DanceGroupFairyData.GetLeftChallege());
            ReceiveInLogic<GameMsg_S2C_FairyLevelInfo>(Wire.Body(3, (ushort)120, (byte)1, (byte)2, 9000u, 4000u));
            Assert.Equal(4000u, DanceGroupFairyData.m_nCurLevelScore);
            // A chapter notify for the current level, 3, keeps its score of 4000. Moving to level
            // 4 resets the score to 0 but keeps song 120.
            ReceiveInLogic<GameMsg_S2C_FairyCurrentChapterNotify>(Wire.Body(3));
            Assert.Equal(4000u, DanceGroupFairyData.m_nCurLevelScore);
            ReceiveInLogic<GameMsg_S2C_FairyCurrentChapterNotify>(Wire.Body(4));
            Assert.Equal(0u, DanceGroupFairyData.m_nCurLevelScore);
            Assert.Equal(120, DanceGroupFairyData.m_CurSongId);

            ReceiveInLogic<GameMsg_S2C_FairyRankConfig>(Wire.Body("Top ten win."));
            // ClearFairyData resets the state to NotStart but keeps the rank rule. Only
            // ClearAllData empties the rule.
            DanceGroupFairyData.ClearFairyData();
            Assert.Equal("Top ten win.", DanceGroupFairyData.m_StrRankRule);
            Assert.Equal(FairyState.NotStart, DanceGroupFairyData.m_FairyState);
            DanceGroupFairyData.ClearAllData();
            Assert.Equal(string.Empty, DanceGroupFairyData.m_StrRankRule);
        }
    }
}
