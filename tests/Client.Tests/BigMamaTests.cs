/*
 * Drives the dance-group boss and challenge logics with encoded server replies, then checks the
 * static data classes, the chat list, the tip boxes and the fake UI layer. The constructor
 * registers both logics on one NetMsgObserver, starts the main coroutine runner, installs
 * FakeUnityLogic and resets shared state. That reset matters because DanceGroupBigMamaData,
 * DanceGroupChallengeData, ChatData and CommonLogicData are static and would otherwise carry
 * values from one test into the next. Each test builds bodies with Wire.Body and routes them
 * through Wire to the observer. Frames advances the engine loop so that coroutines started by a
 * reply can run to their end.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Chat;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class BigMamaTests
    {
        /// <summary>
        /// Both logics register their handlers on this observer in the constructor, and every reply
        /// in these tests is routed through it.
        /// </summary>
        NetMsgObserver m_Observer = new NetMsgObserver();
        /// <summary>
        /// Records what the logic asks of the UI layer: call names in Names, the last window data
        /// in m_ShownData and the roles built in m_Built.
        /// </summary>
        FakeUnityLogic m_Fake;

        /// <summary>
        /// xUnit builds a new instance for every test, so this registration and reset run again
        /// before each one.
        /// </summary>
        public BigMamaTests()
        {
            DanceGroupBigMamaLogic.CreateLogic(m_Observer).RegistNetMessage();
            DanceGroupChallengeLogic.CreateLogic(m_Observer).RegistNetMessage();
            MainCoroutine.InitMainCoroutine();
            m_Fake = FakeUnityLogic.Register();
            CommonLogicData.MainPlayer = null;
            // Goes through the same entry point the server notice uses, so the flags that follow
            // state 0 are cleared along with the state.
            DanceGroupBigMamaData.NoticeBigMamaState(0);
            DanceGroupBigMamaData.m_bSkipGuide = false;
            DanceGroupBigMamaData.m_bGetGuideReward = false;
            // Chat assertions count entries and read the last one, so the list must start empty.
            ChatData.m_ListChats.Clear();
        }


        // Error 0, room 9 (scene 3, song 120, mode 1, level 2) with the main player 7 and role 100, key, 2 stage bytes.
        static NetWriteBuffer RoomAnswer()
        {
            // The first byte is the error code; the refused-fight test copies this body and
            // overwrites that byte with 1.
            return Wire.Body((byte)0, 9u, (byte)3, (ushort)120, (byte)1, (byte)2, (ushort)2, 7u, "me", false, 100u, "Bo", true,
                "key", (ushort)2, (byte)0xAB, (byte)0xCD);
        }

        /// <summary>
        /// Reads the newest entry; on an empty list the index is -1 and List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static string LastChat()
        {
            return ChatData.m_ListChats[ChatData.m_ListChats.Count - 1].ShowTxt;
        }

        static bool HasTip(string text)
        {
            // Needs an exact content match in any open tip box.
            return TipsBoxMgr.s_Boxes.Exists(b => b.m_strContent == text);
        }

        /// <summary>
        /// Uses a real scene object so that the logic reading CommonLogicData.MainPlayer finds a
        /// component with a role ID.
        /// </summary>
        static PlayerBase MainPlayer(uint roleID)
        {
            PlayerBase player = new GameObject("main").AddComponent<PlayerBase>();
            player.RoleAttr = new PlayerAttr { RoleID = roleID };
            CommonLogicData.MainPlayer = player;
            return player;
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                // Each step is 0.02 seconds, so the 30 frames used below give the reply coroutines
                // 0.6 seconds.
                EngineLoop.Step(0.02f);
            }
        }

        [Fact]
        public void BeatenBossIsAnnouncedByNameUntilTheRewardIsClaimed()
        {
            Wire.Receive<GameMsg_S2C_SyncBigMamaConfig>(m_Observer, Wire.Body((byte)2, (byte)2, "Mia", (byte)1));

            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.Equal("Mia", DanceGroupBigMamaData.m_strRoleName);
            // Two ticks in a row still yield a single announcement, so a repeated success tick
            // does not post the chat twice.
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            Assert.Single(ChatData.m_ListChats);
            Assert.Equal("Mia has beaten the boss! Claim your reward.", LastChat());
            Assert.Equal((byte)ChatChannel.DanceGroup, ChatData.m_ListChats[0].Channel);

            // Error 0, guide flag off, 30 contribution and one item 5001; both must reach the
            // reward window data.
            NetWriteBuffer reward = Wire.Body((byte)0, false, 30u, (ushort)1, 5001u, (ushort)2, -1, 100, 0);
            Wire.Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(m_Observer, reward);

            Assert.Equal(2, DanceGroupBigMamaData.m_nRewardState);
            RewardWithVipWndParam shown = (RewardWithVipWndParam)m_Fake.m_ShownData;
            Assert.Equal(30, shown.m_ListRewards[0].m_DicNumericalReward[ItemNumerical_Type.Contribution]);
            Assert.Equal(5001u, shown.m_ListRewards[0].m_ListRewardItems[0].m_nItemID);
            // Once the reward state is 2, even a 600-second tick adds no chat and the pending
            // success flag is off.
            DanceGroupBigMamaData.SendBigMamaSucChat(600f);
            Assert.Single(ChatData.m_ListChats);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendSucChat);
        }

        [Fact]
        public void EventOpensOnlyAfterAnEndAndAnnouncesEvery1200()
        {
            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)1));
            // The test expects one announcement after these three ticks (5, 1190 and 5 seconds)
            // and a second one on the next 5-second tick, with a repeated state-1 notice in
            // between.
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            DanceGroupBigMamaData.SendBigMamaOpenChat(1190f);
            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)1));
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            Assert.Single(ChatData.m_ListChats);
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            Assert.Equal(2, ChatData.m_ListChats.Count);
            Assert.Equal("The dance group boss challenge is open: come and dance!", LastChat());

            // State 2 holds against a later 1 and an out-of-range 7; only a 0 ends it and clears
            // the pending success chat.
            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)2));
            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)1));
            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)7));
            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.True(DanceGroupBigMamaData.m_bNeedSendSucChat);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendOpenChat);

            Wire.Receive<GameMsg_S2C_NoticeBigMamaState>(m_Observer, Wire.Body((byte)0));
            Assert.Equal(0, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendSucChat);
        }

        [Fact]
        public void AllRoundsLostMakeTheRewardClaimableOnlyWhileTheEventIsOpen()
        {
            // A stage sync with round 3 and target score 90000 stores both values.
            Wire.Receive<GameMsg_S2C_SyncBigMamaStageInfo>(m_Observer, Wire.Body((ushort)3, (byte)1, 90000u, false, (byte)0, ""));
            Assert.Equal(3, DanceGroupBigMamaData.m_nCurStageRound);
            Assert.Equal(90000u, DanceGroupBigMamaData.m_nTargetScore);

            // A sync with the all-lost flag set moves the activity to state 2 but leaves the
            // reward state at 0.
            Wire.Receive<GameMsg_S2C_SyncBigMamaStageInfo>(m_Observer, Wire.Body((ushort)0, (byte)0, 0u, true, (byte)1, ""));
            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.Equal(0, DanceGroupBigMamaData.m_nRewardState);

            // Reopening the event (0, then 1) before the next all-lost sync lets the reward state
            // become 1, claimable.
            DanceGroupBigMamaData.NoticeBigMamaState(0);
            DanceGroupBigMamaData.NoticeBigMamaState(1);
            Wire.Receive<GameMsg_S2C_SyncBigMamaStageInfo>(m_Observer, Wire.Body((ushort)0, (byte)0, 0u, true, (byte)0, ""));
            Assert.Equal(1, DanceGroupBigMamaData.m_nRewardState);
            // With no player name from the server, the success chat credits a helper dancer
            // instead.
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            Assert.Equal("The boss has been beaten with the help of Xiao Lian! Claim your reward.", LastChat());
        }

        [Fact]
        public void RefusedFightAndRewardShowTheirErrorTipsAndGuideRewardOnlySetsItsFlag()
        {
            NetWriteBuffer fight = RoomAnswer();
            // The error byte is patched in a copy of the bytes, and the message is then decoded
            // and processed directly on the observer.
            byte[] bytes = fight.ToArray();
            bytes[0] = 1;
            GameMsg_S2C_RequestFightBigMamaRes refused = new GameMsg_S2C_RequestFightBigMamaRes();
            refused.doDecode(new NetReadBuffer(bytes));
            m_Observer.ProcessMsg(refused);
            // Reward reply with error 2.
            Wire.Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(m_Observer, Wire.Body((byte)2, false, 0u, (ushort)0, 0, 0));

            Assert.True(HasTip("The challenge is not open now."));
            Assert.True(HasTip("The reward has already been claimed."));
            // A refused fight must never reach the match loading step.
            Assert.DoesNotContain("LoadMatch", m_Fake.Names);

            DanceGroupBigMamaData.m_bSkipGuide = true;
            // With the guide flag set in the reply, only m_bGetGuideReward changes: the reward
            // state stays 0 and the window data has no contribution entry.
            Wire.Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(m_Observer, Wire.Body((byte)0, true, 0u, (ushort)0, 0, 0));
            Assert.True(DanceGroupBigMamaData.m_bGetGuideReward);
            Assert.Equal(0, DanceGroupBigMamaData.m_nRewardState);
            Assert.False(((RewardWithVipWndParam)m_Fake.m_ShownData).m_ListRewards[0].m_DicNumericalReward.ContainsKey(ItemNumerical_Type.Contribution));
        }

        [Fact]
        public void GuideIsNeededUntilTheMainPlayerHasFinishedIt()
        {
            DanceGroupBigMamaData.m_bNeedGuide = true;
            // With the flag set and no main player (the constructor cleared it), the guide is
            // needed.
            Assert.True(DanceGroupBigMamaData.CheckNeedGuid());
            MainPlayer(7).RoleAttr.m_ListFinishedGuide.Add(GuideType.BigMamaComplete);
            Assert.False(DanceGroupBigMamaData.CheckNeedGuid());
            // The answer stays false even after the finished-guide list is emptied again.
            CommonLogicData.MainPlayer.RoleAttr.m_ListFinishedGuide.Clear();
            Assert.False(DanceGroupBigMamaData.CheckNeedGuid());
        }

        [Fact]
        public void WonFightReplacesTheHelperDancersWithTheRoomAndLoadsTheMatch()
        {
            PlayerBase me = MainPlayer(7);
            // The default move type the main player is expected to carry after joining the room.
            SystemManager.SysMgr.m_DefPlayerMoveType = 3;
            IEnumerator create = DanceGroupBigMamaData.CreateBigMamaPlayer();
            // Runs the coroutine to its end at once instead of stepping it through the engine
            // loop.
            while (create.MoveNext()) { }
            // Copied so the helper objects can still be checked after the data list is emptied.
            List<PlayerBase> helpers = new List<PlayerBase>(DanceGroupBigMamaData.m_ListBigMamaPlayer);
            Assert.Equal(new[] { "Xiao Lian", "Xiao Ruan" }, m_Fake.m_Built.ConvertAll(b => b.m_strRoleName));
            // Two helpers are built, the first a girl and the second a boy, and the second body is
            // named BigMama_2.
            Assert.Equal(new[] { false, true }, m_Fake.m_Built.ConvertAll(b => b.m_bIsBoy));
            Assert.Equal("BigMama_2", helpers[1].RoleBody.name);

            Wire.Receive<GameMsg_S2C_RequestFightBigMamaRes>(m_Observer, RoomAnswer());
            Frames(30);

            Assert.Equal(CreateRoomType.BigMama, RoomData.RoomType);
            Assert.Equal(new byte[] { 0xAB, 0xCD }, RoomData.byteStage);
            Assert.True(RoomData.HasInMatch);
            // Unity's overloaded == reports destroyed objects as null, which is how removal of the
            // helpers is checked.
            Assert.True(helpers[0] == null && helpers[1] == null);
            Assert.Empty(DanceGroupBigMamaData.m_ListBigMamaPlayer);
            Assert.Equal(3, me.PlayerMoveType);
            // The main player comes first, then role 100 from the room answer.
            Assert.Same(me, RoomData.m_ListRoomPlayer[0]);
            Assert.Equal(100u, RoomData.m_ListRoomPlayer[1].RoleAttr.RoleID);
            Assert.Equal("LoadMatch", m_Fake.Names[m_Fake.Names.Count - 1]);
        }

        [Fact]
        public void ChallengeRewardStoreysAreListedOnceAndRemovedOnClaim()
        {
            // Besides the total of 30 storeys and the help text, the trailing one-entry list
            // supplies storey 2.
            Wire.Receive<GameMsg_S2C_SyncChallengeConfig>(m_Observer, Wire.Body(30, (ushort)20, (byte)1, 50u, "help", (ushort)1, 2));
            Assert.Equal(30, DanceGroupChallengeData.m_nTotalStoreyCount);
            Assert.Equal("help", DanceGroupChallengeData.m_strChallengeHelp);

            // A repeated notice for storey 3 adds it only once.
            Wire.Receive<GameMsg_S2C_ChallengeRewardNotice>(m_Observer, Wire.Body(3));
            Wire.Receive<GameMsg_S2C_ChallengeRewardNotice>(m_Observer, Wire.Body(3));
            Assert.Equal(new[] { 2, 3 }, DanceGroupChallengeData.m_ListRewardStorey);
            // A reply with error 1 changes nothing; a success for storey 2 removes just that
            // storey.
            Wire.Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(m_Observer, Wire.Body((byte)1, true, 0));
            Wire.Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(m_Observer, Wire.Body((byte)0, false, 2));
            Assert.Equal(new[] { 3 }, DanceGroupChallengeData.m_ListRewardStorey);
            // With the flag set, a success reply clears every storey, even though 9 is not listed.
            Wire.Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(m_Observer, Wire.Body((byte)0, true, 9));
            Assert.Empty(DanceGroupChallengeData.m_ListRewardStorey);
        }

        [Fact]
        public void EnterAndChanceAnswersApplyOnlyWithoutError()
        {
            DanceGroupChallengeData.RefreshCurStoreyIndex(1);
            DanceGroupChallengeData.RefreshChanceMoney(0, 0);
            // Both replies carry error 4, so neither the storey index nor the chance money is
            // applied.
            Wire.Receive<GameMsg_S2C_RequestEnterChallengeRes>(m_Observer, Wire.Body((byte)4, 6, (byte)1, 20u));
            Wire.Receive<GameMsg_S2C_RequestAddChallengeChanceRes>(m_Observer, Wire.Body((byte)4, (byte)1, 40u));
            Assert.Equal(1, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Equal(0u, DanceGroupChallengeData.m_nChanceMoneyCount);

            Wire.Receive<GameMsg_S2C_RequestEnterChallengeRes>(m_Observer, Wire.Body((byte)0, 6, (byte)1, 20u));
            Assert.Equal(6, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Equal(20u, DanceGroupChallengeData.m_nChanceMoneyCount);
            Wire.Receive<GameMsg_S2C_RequestAddChallengeChanceRes>(m_Observer, Wire.Body((byte)0, (byte)1, 40u));
            Assert.Equal(40u, DanceGroupChallengeData.m_nChanceMoneyCount);
        }

        [Fact]
        public void StoreyPagesCountStoreysFromOne()
        {
            int[] pages = new int[4];
            // With 5 storeys a page, 5 is page 0, 6 and 10 are page 1, and 0 gives -1.
            int[] storeys = { 5, 6, 10, 0 };
            for (int i = 0; i < storeys.Length; ++i)
            {
                DanceGroupChallengeData.RefreshCurStoreyIndex(storeys[i]);
                pages[i] = DanceGroupChallengeData.GetCurStoreyPage(5);
            }
            Assert.Equal(new[] { 0, 1, 1, -1 }, pages);
        }

        [Fact]
        public void ClosingTheChallengeDropsStoreyRewardsAndScore()
        {
            DanceGroupChallengeData.AddStoreyReward(4);
            // The end of a stage stores score info for storey 4.
            Wire.Receive<GameMsg_S2C_ChallengeStageEnd>(m_Observer, Wire.Body(4, 88000u, (ushort)2));
            Assert.NotNull(DanceGroupChallengeData.m_ScoreInfo);

            // ProcessMsg returns true for the closed notice, which resets the storey index, the
            // reward storeys and the score.
            Assert.True(m_Observer.ProcessMsg(new GameMsg_S2C_ChallengeClosedNotice()));
            Assert.Equal(0, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Empty(DanceGroupChallengeData.m_ListRewardStorey);
            Assert.Null(DanceGroupChallengeData.m_ScoreInfo);
        }

        [Fact]
        public void StartedChallengeGoesStraightToTheMatch()
        {
            MainPlayer(7);
            Wire.Receive<GameMsg_S2C_RequestStartChallengeRes>(m_Observer, RoomAnswer());
            Frames(30);

            Assert.Equal(CreateRoomType.Challenge, RoomData.RoomType);
            Assert.Equal(9u, RoomData.RoomID);
            // The UI receives exactly these three calls, in this order, and the room is no longer
            // being created afterwards.
            Assert.Equal(new[] { "DestoryAllUIAsync", "CreateRoleLogic", "LoadMatch" }, m_Fake.Names.ToArray());
            Assert.False(RoomData.IsCreatingRoom);
        }
    }
}
