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
    /// <summary>
    /// Stands in for the engine-side logic: records the calls and builds players from their brief attributes.
    /// </summary>
    public class FakeUnityLogic : DispatchProxy
    {
        public List<string> m_Calls = new List<string>();
        public List<BriefAttr> m_Built = new List<BriefAttr>();
        public object m_ShownData;

        protected override object Invoke(MethodInfo method, object[] args)
        {
            m_Calls.Add(method.Name);
            if (method.Name == "CreateRoleLogic")
            {
                BriefAttr attr = (BriefAttr)args[0];
                m_Built.Add(attr);
                PlayerBase player = new GameObject(attr.m_strRoleName).AddComponent<PlayerBase>();
                player.RoleAttr = new PlayerAttr { RoleID = attr.m_nRoleID };
                return player;
            }
            if (method.Name == "ShowUISync")
            {
                m_ShownData = args[1];
            }
            return method.ReturnType == typeof(IEnumerator) ? new object[0].GetEnumerator() : null;
        }
    }

    public class BigMamaTests
    {
        NetMsgObserver m_Observer = new NetMsgObserver();
        FakeUnityLogic m_Fake;

        public BigMamaTests()
        {
            DanceGroupBigMamaLogic.CreateLogic(m_Observer).RegistNetMessage();
            DanceGroupChallengeLogic.CreateLogic(m_Observer).RegistNetMessage();
            MainCoroutine.InitMainCoroutine();
            IUnityLogic logic = DispatchProxy.Create<IUnityLogic, FakeUnityLogic>();
            m_Fake = (FakeUnityLogic)(object)logic;
            CommonLogicData.RegisteredUnityLogic(logic);
            CommonLogicData.MainPlayer = null;
            DanceGroupBigMamaData.NoticeBigMamaState(0);
            DanceGroupBigMamaData.m_bSkipGuide = false;
            DanceGroupBigMamaData.m_bGetGuideReward = false;
            ChatData.m_ListChats.Clear();
        }

        void Receive<T>(NetWriteBuffer body) where T : GameMsgBase, new()
        {
            T msg = new T();
            Assert.True(msg.doDecode(Wire.Read(body)));
            Assert.True(m_Observer.ProcessMsg(msg));
        }


        // Error 0, room 9 (scene 3, song 120, mode 1, level 2) with the main player 7 and role 100, key, 2 stage bytes.
        static NetWriteBuffer RoomAnswer()
        {
            return Wire.Body((byte)0, 9u, (byte)3, (ushort)120, (byte)1, (byte)2, (ushort)2, 7u, "me", false, 100u, "Bo", true,
                "key", (ushort)2, (byte)0xAB, (byte)0xCD);
        }

        static string LastChat()
        {
            return ChatData.m_ListChats[ChatData.m_ListChats.Count - 1].ShowTxt;
        }

        static bool HasTip(string text)
        {
            return TipsBoxMgr.s_Boxes.Exists(b => b.m_strContent == text);
        }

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
                EngineLoop.Step(0.02f);
            }
        }

        [Fact]
        public void BeatenBossIsAnnouncedByNameUntilTheRewardIsClaimed()
        {
            Receive<GameMsg_S2C_SyncBigMamaConfig>(Wire.Body((byte)2, (byte)2, "Mia", (byte)1));

            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.Equal("Mia", DanceGroupBigMamaData.m_strRoleName);
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            Assert.Single(ChatData.m_ListChats);
            Assert.Equal("Mia has beaten the boss! Claim your reward.", LastChat());
            Assert.Equal((byte)ChatChannel.DanceGroup, ChatData.m_ListChats[0].Channel);

            NetWriteBuffer reward = Wire.Body((byte)0, false, 30u, (ushort)1, 5001u, (ushort)2, -1, 100, 0);
            Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(reward);

            Assert.Equal(2, DanceGroupBigMamaData.m_nRewardState);
            RewardWithVipWndParam shown = (RewardWithVipWndParam)m_Fake.m_ShownData;
            Assert.Equal("You have received:", shown.m_strContent);
            Assert.Equal(30, shown.m_ListRewards[0].m_DicNumericalReward[ItemNumerical_Type.Contribution]);
            Assert.Equal(5001u, shown.m_ListRewards[0].m_ListRewardItems[0].m_nItemID);
            DanceGroupBigMamaData.SendBigMamaSucChat(600f);
            Assert.Single(ChatData.m_ListChats);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendSucChat);
        }

        [Fact]
        public void EventOpensOnlyAfterAnEndAndAnnouncesEvery1200()
        {
            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)1));
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            DanceGroupBigMamaData.SendBigMamaOpenChat(1190f);
            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)1));
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            Assert.Single(ChatData.m_ListChats);
            DanceGroupBigMamaData.SendBigMamaOpenChat(5f);
            Assert.Equal(2, ChatData.m_ListChats.Count);
            Assert.Equal("The dance group boss challenge is open: come and dance!", LastChat());

            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)2));
            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)1));
            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)7));
            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.True(DanceGroupBigMamaData.m_bNeedSendSucChat);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendOpenChat);

            Receive<GameMsg_S2C_NoticeBigMamaState>(Wire.Body((byte)0));
            Assert.Equal(0, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.False(DanceGroupBigMamaData.m_bNeedSendSucChat);
        }

        [Fact]
        public void AllRoundsLostMakeTheRewardClaimableOnlyWhileTheEventIsOpen()
        {
            Receive<GameMsg_S2C_SyncBigMamaStageInfo>(Wire.Body((ushort)3, (byte)1, 90000u, false, (byte)0, ""));
            Assert.Equal(3, DanceGroupBigMamaData.m_nCurStageRound);
            Assert.Equal(90000u, DanceGroupBigMamaData.m_nTargetScore);

            Receive<GameMsg_S2C_SyncBigMamaStageInfo>(Wire.Body((ushort)0, (byte)0, 0u, true, (byte)1, ""));
            Assert.Equal(2, DanceGroupBigMamaData.m_nCurActivityState);
            Assert.Equal(0, DanceGroupBigMamaData.m_nRewardState);

            DanceGroupBigMamaData.NoticeBigMamaState(0);
            DanceGroupBigMamaData.NoticeBigMamaState(1);
            Receive<GameMsg_S2C_SyncBigMamaStageInfo>(Wire.Body((ushort)0, (byte)0, 0u, true, (byte)0, ""));
            Assert.Equal(1, DanceGroupBigMamaData.m_nRewardState);
            DanceGroupBigMamaData.SendBigMamaSucChat(1f);
            Assert.Equal("The boss has been beaten with the help of Xiao Lian! Claim your reward.", LastChat());
        }

        [Fact]
        public void RefusedFightAndRewardShowTheirErrorTipsAndGuideRewardOnlySetsItsFlag()
        {
            NetWriteBuffer fight = RoomAnswer();
            byte[] bytes = fight.ToArray();
            bytes[0] = 1;
            GameMsg_S2C_RequestFightBigMamaRes refused = new GameMsg_S2C_RequestFightBigMamaRes();
            refused.doDecode(new NetReadBuffer(bytes));
            m_Observer.ProcessMsg(refused);
            Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(Wire.Body((byte)2, false, 0u, (ushort)0, 0, 0));

            Assert.True(HasTip("The challenge is not open now."));
            Assert.True(HasTip("The reward has already been claimed."));
            Assert.DoesNotContain("LoadMatch", m_Fake.m_Calls);

            DanceGroupBigMamaData.m_bSkipGuide = true;
            Receive<GameMsg_S2C_RequestGetBigMamaRewardRes>(Wire.Body((byte)0, true, 0u, (ushort)0, 0, 0));
            Assert.True(DanceGroupBigMamaData.m_bGetGuideReward);
            Assert.Equal(0, DanceGroupBigMamaData.m_nRewardState);
            Assert.Equal("You skipped the guide; here is your guide reward.", ((RewardWithVipWndParam)m_Fake.m_ShownData).m_strContent);
            Assert.False(((RewardWithVipWndParam)m_Fake.m_ShownData).m_ListRewards[0].m_DicNumericalReward.ContainsKey(ItemNumerical_Type.Contribution));
        }

        [Fact]
        public void GuideIsNeededUntilTheMainPlayerHasFinishedIt()
        {
            DanceGroupBigMamaData.m_bNeedGuide = true;
            Assert.True(DanceGroupBigMamaData.CheckNeedGuid());
            MainPlayer(7).RoleAttr.m_ListFinishedGuide.Add(GuideType.BigMamaComplete);
            Assert.False(DanceGroupBigMamaData.CheckNeedGuid());
            CommonLogicData.MainPlayer.RoleAttr.m_ListFinishedGuide.Clear();
            Assert.False(DanceGroupBigMamaData.CheckNeedGuid());
        }

        [Fact]
        public void WonFightReplacesTheHelperDancersWithTheRoomAndLoadsTheMatch()
        {
            PlayerBase me = MainPlayer(7);
            SystemManager.SysMgr.m_DefPlayerMoveType = 3;
            IEnumerator create = DanceGroupBigMamaData.CreateBigMamaPlayer();
            while (create.MoveNext()) { }
            List<PlayerBase> helpers = new List<PlayerBase>(DanceGroupBigMamaData.m_ListBigMamaPlayer);
            Assert.Equal(new[] { "Xiao Lian", "Xiao Ruan" }, m_Fake.m_Built.ConvertAll(b => b.m_strRoleName));
            Assert.Equal(new[] { false, true }, m_Fake.m_Built.ConvertAll(b => b.m_bIsBoy));
            Assert.Equal("BigMama_2", helpers[1].RoleBody.name);

            Receive<GameMsg_S2C_RequestFightBigMamaRes>(RoomAnswer());
            Frames(30);

            Assert.Equal(CreateRoomType.BigMama, RoomData.RoomType);
            Assert.Equal(120, RoomData.m_nSongID);
            Assert.Equal(new byte[] { 0xAB, 0xCD }, RoomData.byteStage);
            Assert.True(RoomData.HasInMatch);
            Assert.True(helpers[0] == null && helpers[1] == null);
            Assert.Empty(DanceGroupBigMamaData.m_ListBigMamaPlayer);
            Assert.Equal(3, me.PlayerMoveType);
            Assert.Same(me, RoomData.m_ListRoomPlayer[0]);
            Assert.Equal(100u, RoomData.m_ListRoomPlayer[1].RoleAttr.RoleID);
            Assert.Equal(10, LoadingMgr.m_nProgress);
            Assert.Equal("LoadMatch", m_Fake.m_Calls[m_Fake.m_Calls.Count - 1]);
        }

        [Fact]
        public void ChallengeRewardStoreysAreListedOnceAndRemovedOnClaim()
        {
            Receive<GameMsg_S2C_SyncChallengeConfig>(Wire.Body(30, (ushort)20, (byte)1, 50u, "help", (ushort)1, 2));
            Assert.Equal(30, DanceGroupChallengeData.m_nTotalStoreyCount);
            Assert.Equal("help", DanceGroupChallengeData.m_strChallengeHelp);

            Receive<GameMsg_S2C_ChallengeRewardNotice>(Wire.Body(3));
            Receive<GameMsg_S2C_ChallengeRewardNotice>(Wire.Body(3));
            Assert.Equal(new[] { 2, 3 }, DanceGroupChallengeData.m_ListRewardStorey);
            Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(Wire.Body((byte)1, true, 0));
            Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(Wire.Body((byte)0, false, 2));
            Assert.Equal(new[] { 3 }, DanceGroupChallengeData.m_ListRewardStorey);
            Receive<GameMsg_S2C_RequestGetChallengeRewardRes>(Wire.Body((byte)0, true, 9));
            Assert.Empty(DanceGroupChallengeData.m_ListRewardStorey);
        }

        [Fact]
        public void EnterAndChanceAnswersApplyOnlyWithoutError()
        {
            DanceGroupChallengeData.RefreshCurStoreyIndex(1);
            DanceGroupChallengeData.RefreshChanceMoney(0, 0);
            Receive<GameMsg_S2C_RequestEnterChallengeRes>(Wire.Body((byte)4, 6, (byte)1, 20u));
            Receive<GameMsg_S2C_RequestAddChallengeChanceRes>(Wire.Body((byte)4, (byte)1, 40u));
            Assert.Equal(1, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Equal(0u, DanceGroupChallengeData.m_nChanceMoneyCount);

            Receive<GameMsg_S2C_RequestEnterChallengeRes>(Wire.Body((byte)0, 6, (byte)1, 20u));
            Assert.Equal(6, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Equal(20u, DanceGroupChallengeData.m_nChanceMoneyCount);
            Receive<GameMsg_S2C_RequestAddChallengeChanceRes>(Wire.Body((byte)0, (byte)1, 40u));
            Assert.Equal(40u, DanceGroupChallengeData.m_nChanceMoneyCount);
        }

        [Fact]
        public void StoreyPagesCountStoreysFromOne()
        {
            int[] pages = new int[4];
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
            Receive<GameMsg_S2C_ChallengeStageEnd>(Wire.Body(4, 88000u, (ushort)2));
            Assert.Equal(88000u, DanceGroupChallengeData.m_ScoreInfo.m_nScore);

            Assert.True(m_Observer.ProcessMsg(new GameMsg_S2C_ChallengeClosedNotice()));
            Assert.Equal(0, DanceGroupChallengeData.m_nCurStoreyIndex);
            Assert.Empty(DanceGroupChallengeData.m_ListRewardStorey);
            Assert.Null(DanceGroupChallengeData.m_ScoreInfo);
        }

        [Fact]
        public void StartedChallengeGoesStraightToTheMatch()
        {
            MainPlayer(7);
            Receive<GameMsg_S2C_RequestStartChallengeRes>(RoomAnswer());
            Frames(30);

            Assert.Equal(CreateRoomType.Challenge, RoomData.RoomType);
            Assert.Equal(9u, RoomData.RoomID);
            Assert.Equal("key", RoomData.m_strCheckKey);
            Assert.Equal(new[] { "DestoryAllUIAsync", "CreateRoleLogic", "LoadMatch" }, m_Fake.m_Calls.ToArray());
            Assert.False(RoomData.IsCreatingRoom);
        }

        [Fact]
        public void AmusementRoomEventsReachTheRoomWindowsListeners()
        {
            List<object> heard = new List<object>();
            Callback<BehaviourUIType> onDevice = t => heard.Add(t);
            Callback<List<int>, bool> onInvite = (items, forbidden) => heard.Add(forbidden);
            Callback onStop = () => heard.Add("stop");
            Messenger<BehaviourUIType>.AddListener("AMUSEMENT_CHANGE_TO_DEVICE_UI", onDevice);
            Messenger<List<int>, bool>.AddListener("AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON", onInvite);
            Messenger.AddListener("AMUSEMENT_REQUEST_STOP_POST", onStop);

            AmusementMgr.ChangeToDeviceUI(BehaviourUIType.OneShotAniUI);
            AmusementMgr.ChangeDeviceInviteBtn(new List<int> { 1 }, true);
            AmusementMgr.RequestStopPose();

            Messenger<BehaviourUIType>.RemoveListener("AMUSEMENT_CHANGE_TO_DEVICE_UI", onDevice);
            Messenger<List<int>, bool>.RemoveListener("AMUSEMENT_CHANGE_DEVICE_INVITE_BUTTON", onInvite);
            Messenger.RemoveListener("AMUSEMENT_REQUEST_STOP_POST", onStop);
            Assert.Equal(new object[] { BehaviourUIType.OneShotAniUI, true, "stop" }, heard);
        }
    }
}
