/*
 * Exercises the dance-group ceremony flow from server messages to client state, along with couple
 * data and announcements. The constructor registers the ceremony and announcement logic on a fresh
 * observer and installs the fake Unity layer. It makes role 7 the main player and resets every
 * static the flows read, because that state outlives each test. Messages are injected with
 * Wire.Receive, and Frames advances the engine loop so that room-building and teardown coroutines
 * finish before the assertions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Announcement;
using PrideLor.Client.Logic.Couple;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Divorce;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Wedding;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Records each outdoor entry as "isRefresh:sorted player ids", so tests can see which players
    /// were present at each build or refresh.
    /// </summary>
    public class OutScene : ICeremonyOutScene
    {
        public List<string> m_Entered = new List<string>();

        public override void PlayerEnterScene(bool isShowPlayer, bool isRefresh)
        {
            m_Entered.Add(isRefresh + ":" + string.Join(",", DanceGroupCeremonyData.m_DicCeremonyPlayer.Keys.OrderBy(k => k)));
        }
    }

    /// <summary>
    /// Counts entries into the indoor scene; the single yield makes the entry take one frame.
    /// </summary>
    public class InScene : ICeremonyInScene
    {
        public int m_nEntered;

        public override IEnumerator IEPlayerEnterScene()
        {
            m_nEntered++;
            yield return null;
        }
    }

    public class CeremonyTests
    {
        NetMsgObserver m_Observer = new NetMsgObserver();
        FakeUnityLogic m_Fake;
        /// <summary>
        /// Handed to GetMainLogicObj in the constructor; the state-notice test expects it as the
        /// target of the queued message box.
        /// </summary>
        GameObject m_MainLogic = new GameObject("MainLogic");

        public CeremonyTests()
        {
            DancegroupCeremonyLogic.CreateLogic(m_Observer).RegistNetMessage();
            AnnouncementLogic.CreateLogic(m_Observer).RegistNetMessage();
            DancegroupCeremonyLogic.GetMainLogicObj(m_MainLogic);
            MainCoroutine.InitMainCoroutine();
            m_Fake = FakeUnityLogic.Register();
            PlayerBase main = new GameObject("me").AddComponent<PlayerBase>();
            main.RoleAttr = new PlayerAttr { RoleID = 7 };
            CommonLogicData.MainPlayer = main;

            // Room, function switches, tip and message-box queues and every room id are cleared so
            // that no earlier test's blocking state leaks in.
            DanceGroupCeremonyData.DestroyWholeRoom();
            SystemManager.SysMgr.m_FunctionStates.Clear();
            TipsBoxMgr.s_Boxes.Clear();
            MsgBoxData.m_ListMsgBoxInfo.Clear();
            MsgWaitMgr.StopWaiting();
            RoomData.RoomID = 0;
            AmusementData.m_RoomId = 0;
            MyWeddingRoomData.m_WeddingRoomId = 0;
            DanceGroupBigMamaData.m_bHadRoom = false;
        }


        /// <summary>
        /// Each step advances 0.02 seconds, so Frames(5) covers a tenth of a second of coroutine
        /// time.
        /// </summary>
        static void Frames(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                EngineLoop.Step(0.02f);
            }
        }

        /// <summary>
        /// Needs at least one tip; with an empty queue the index is -1 and the lookup throws.
        /// </summary>
        static string LastTip()
        {
            return TipsBoxMgr.s_Boxes[TipsBoxMgr.s_Boxes.Count - 1].m_strContent;
        }

        /// <summary>
        /// Sorted ids of the players built in the ceremony room; the assertions show the main
        /// player is never among them.
        /// </summary>
        static uint[] Built()
        {
            return DanceGroupCeremonyData.m_DicCeremonyPlayer.Keys.OrderBy(k => k).ToArray();
        }

        // Room of the main player 7, the girl rookie 8 "Ann" and the boy 9 "Bo".
        static object[] Room(byte error)
        {
            // Layout: result byte, player count as ushort, then for each player the role id, name
            // and two flags.
            return new object[] { error, (ushort)3, 7u, "me", false, false, 8u, "Ann", false, true, 9u, "Bo", true, false };
        }

        [Fact]
        public void EnteringBuildsTheOutdoorRoomAndStartingMovesTheCeremonyIndoors()
        {
            Wire.Receive<GameMsg_S2C_EnterCeremonyRes>(m_Observer, Room(0));
            // The creating flag is set as soon as the answer arrives; the room itself is only
            // built over the following frames.
            Assert.True(DanceGroupCeremonyData.m_bIsCreatingRoom);
            Frames(5);

            Assert.True(DanceGroupCeremonyData.m_bHasRoom);
            Assert.False(DanceGroupCeremonyData.m_bIsCreatingRoom);
            Assert.False(DanceGroupCeremonyData.IsFakeRoom);
            Assert.Equal(new uint[] { 8, 9 }, Built());
            // The outdoor scene is entered once, not as a refresh, with rookies 8 and 9 already
            // present.
            Assert.Equal(new[] { "False:8,9" }, m_Fake.m_Scene.GetComponent<OutScene>().m_Entered);
            Assert.Contains("CeremonyOut", AnimationLoader.s_LoadedSceneAnimations);
            Assert.Equal(UIFlag.ui_dancegroupceremonyroom, m_Fake.Last("ShowUIAsync")[0]);
            // Switching is hidden after the room UI is requested, so it is the last recorded fake
            // call.
            Assert.Equal("HideSwitching", m_Fake.m_Calls.Last().Key);

            Wire.Receive<GameMsg_S2C_StartCeremonyRes>(m_Observer, (byte)0, (ushort)1, 8u, 3);
            // The start flag rises at once and is back to false after the indoor scene has loaded
            // five frames later.
            Assert.True(DanceGroupCeremonyData.m_bIsStartCeremony);
            Frames(5);

            Assert.Equal("stage_ceremony_indoor", CSceneBehaviour.Current.gameObject.name);
            Assert.Equal(1, m_Fake.m_Scene.GetComponent<InScene>().m_nEntered);
            // The start answer lists one rookie (8), which gives exactly one praise entry; the
            // outdoor animations are unloaded on the move indoors.
            Assert.Single(DanceGroupCeremonyData.m_ListRookiePraiseInfos);
            Assert.DoesNotContain("CeremonyOut", AnimationLoader.s_LoadedSceneAnimations);
            Assert.Equal(UIFlag.ui_dancegroupceremony, m_Fake.Last("ShowUIAsync")[0]);
            Assert.False(DanceGroupCeremonyData.m_bIsStartCeremony);
        }

        [Fact]
        public void ConfigAndApplyCountSyncKeepTheirValues()
        {
            Wire.Receive<GameMsg_S2C_SyncCeremonyConfig>(m_Observer, 2, (byte)1, 50, 3, (byte)2, 10, 30);
            // Only the last two config values are checked: the praise cool-down (30) and the
            // praise money (10).
            Assert.Equal(30, DanceGroupCeremonyData.m_nPraiseCDTime);
            Assert.Equal(10, DanceGroupCeremonyData.m_nPraiseMoneyCount);

            MyDanceGroupData.m_HasDanceGroup = false;
            MyDanceGroupData.m_MyGroupInfo = null;
            // With no dance group this count has nowhere to go and must be dropped without error;
            // only the second message, sent once a group info exists, stores 4.
            Wire.Receive<GameMsg_S2C_SyncCermonyApplyTimes>(m_Observer, 4);
            MyDanceGroupData.m_HasDanceGroup = true;
            MyDanceGroupData.m_MyGroupInfo = new DanceGroupInfo();
            Wire.Receive<GameMsg_S2C_SyncCermonyApplyTimes>(m_Observer, 4);
            Assert.Equal(4, MyDanceGroupData.m_MyGroupInfo.m_nCeremonyCount);
        }

        [Fact]
        public void StateNoticeIsQueuedOnlyWhenSwitchedOnOpenAndOutsideTheRoom()
        {
            // Without the function switch, state 1 still stores the line id and name but queues no
            // notice.
            Wire.Receive<GameMsg_S2C_SyncCeremonyState>(m_Observer, (byte)1, 3, "Line 3");
            Assert.Equal(3, DanceGroupCeremonyData.m_nMyGroupCeremonyLineID);
            Assert.Equal("Line 3", DanceGroupCeremonyData.m_strMyGroupCeremonyLineName);
            SystemManager.SysMgr.m_FunctionStates[FunctionSwitch.DanceGroupCeremony] = true;
            // With the switch on, state 2 queues nothing, and neither does state 1 while the
            // player is already in the room.
            Wire.Receive<GameMsg_S2C_SyncCeremonyState>(m_Observer, (byte)2, 3, "Line 3");
            DanceGroupCeremonyData.m_bHasRoom = true;
            Wire.Receive<GameMsg_S2C_SyncCeremonyState>(m_Observer, (byte)1, 3, "Line 3");
            Assert.Empty(MsgBoxData.m_ListMsgBoxInfo);

            DanceGroupCeremonyData.m_bHasRoom = false;
            Wire.Receive<GameMsg_S2C_SyncCeremonyState>(m_Observer, (byte)1, 3, "Line 3");
            // Single confirms that exactly one notice was queued, and only for state 1 with the
            // switch on and no room.
            MsgBoxInfo info = MsgBoxData.m_ListMsgBoxInfo.Single();
            Assert.Equal("Dance group ceremony", info.m_strTitle);
            Assert.Same(m_MainLogic, info.m_Target);
            Assert.Equal("ShowCeremonyNotice", info.m_strFuncName);
            Assert.Equal(TipMsgType.CeremonyNotice, ((TipInfo)info.m_Data).type);
        }

        [Fact]
        public void EnterIsRefusedWithTheLastBlockingTipAndFailedAnswersLeaveNoRoom()
        {
            // Both the room id and the boss-challenge flag block entry, and the tip shown is the
            // boss-challenge one.
            RoomData.RoomID = 5;
            DanceGroupBigMamaData.m_bHadRoom = true;
            DancegroupCeremonyLogic.DoEnterCeremony();
            Assert.Equal("Leave the boss challenge before going to the ceremony.", LastTip());
            // RoomID is still 5 here, yet the amusement room's tip is the one shown when switching
            // lines.
            AmusementData.m_RoomId = 2;
            DanceGroupBigMamaData.m_bHadRoom = false;
            DancegroupCeremonyLogic.DoSwitchLine();
            Assert.Equal("Leave the amusement room before going to the ceremony.", LastTip());

            // Result 2 maps to the room-full tip. A failed refresh creates no room and makes no
            // fake Unity calls.
            Wire.Receive<GameMsg_S2C_EnterCeremonyRes>(m_Observer, (byte)2);
            Assert.Equal("The ceremony room is full.", LastTip());
            Wire.Receive<GameMsg_S2C_RefreshCeremonyRes>(m_Observer, (byte)1);
            Assert.False(DanceGroupCeremonyData.m_bHasRoom);
            Assert.Empty(m_Fake.m_Calls);
        }

        [Fact]
        public void PlayersComingGoingRefreshedAndMadeRookiesFollowTheRoom()
        {
            Wire.Receive<GameMsg_S2C_EnterCeremonyRes>(m_Observer, Room(0));
            Frames(5);
            // Player 10 joins and player 9 leaves; two frames let both changes reach the built
            // players.
            Wire.Receive<GameMsg_S2C_OtherPlayerEnterCeremony>(m_Observer, 10u, "Cy", true, false);
            Wire.Receive<GameMsg_S2C_OtherPlayerQuitCeremony>(m_Observer, 9u);
            Frames(2);
            Assert.Equal(new uint[] { 8, 10 }, Built());

            // A successful refresh replaces the whole list, so 8 and 10 vanish and only 11
            // remains; the scene is re-entered with isRefresh true.
            Wire.Receive<GameMsg_S2C_RefreshCeremonyRes>(m_Observer, (byte)0, (ushort)2, 7u, "me", false, false, 11u, "Di", false, false);
            Frames(2);
            Assert.Equal(new uint[] { 11 }, Built());
            Assert.Equal("True:11", m_Fake.m_Scene.GetComponent<OutScene>().m_Entered.Last());

            // Each sync gives an id, a flag and a player record. The ids sent with true (11 and
            // 13) end up built, and 12, sent with false, does not.
            Wire.Receive<GameMsg_S2C_SyncCeremonyRookie>(m_Observer, 11u, true, 11u, "Di", false, false);
            Wire.Receive<GameMsg_S2C_SyncCeremonyRookie>(m_Observer, 12u, false, 12u, "Ed", true, false);
            Wire.Receive<GameMsg_S2C_SyncCeremonyRookie>(m_Observer, 13u, true, 13u, "Fa", false, false);
            Frames(2);
            Assert.Equal(new uint[] { 11, 13 }, Built());
            Assert.True(DanceGroupCeremonyData.m_CeremonyRoomInfo.m_ListPlayers.Where(p => p.m_nRoleId != 7).All(p => p.m_bIsRookie));
        }

        [Fact]
        public void QuitWaitsForTheRoomAndTellsAKickedPlayerWhoKickedThem()
        {
            DanceGroupCeremonyData.m_bHasRoom = true;
            // Creating is set so that the quit triggered by answering the tip has to wait.
            DanceGroupCeremonyData.m_bIsCreatingRoom = true;
            Wire.Receive<GameMsg_S2C_StartCeremonyFail>(m_Observer, (byte)1);
            Assert.Equal("Only the one who applied can start the ceremony.", LastTip());
            // Answering the start-failure tip asks to leave; while the room is still being created
            // the room stays.
            TipsBoxMgr.Answer(true);
            Frames(2);
            Assert.True(DanceGroupCeremonyData.m_bHasRoom);

            DanceGroupCeremonyData.m_bIsCreatingRoom = false;
            Frames(2);
            Assert.False(DanceGroupCeremonyData.m_bHasRoom);
            // Once creation ends the quit completes and returns to the world with an empty tip.
            Assert.Equal(string.Empty, ((BackToWorldData)m_Fake.Last("BackToWorld")[1]).m_strTips);

            Wire.Receive<GameMsg_S2C_EnterCeremonyRes>(m_Observer, Room(0));
            Frames(5);
            // A successful quit flagged as coming from player 8. The tip uses that player's name
            // from the room list, which is why the room is entered first.
            Wire.Receive<GameMsg_S2C_QuitCeremonyRes>(m_Observer, (byte)0, (byte)1, 8u, (byte)ECeremonyRoomQuitTo.QuitTo_World);
            Frames(2);
            Assert.Equal("Ann has asked you to leave the ceremony.", ((BackToWorldData)m_Fake.Last("BackToWorld")[1]).m_strTips);
            Assert.Equal(UIFlag.ui_world, m_Fake.Last("BackToWorld")[0]);
            Assert.Empty(Built());
        }

        [Fact]
        public void CoupleDataIsReadFromTheRoleDataAndSeparationClearsTheSharedInfo()
        {
            SystemManager.SysMgr.m_FunctionStates[FunctionSwitch.NewDivorce] = true;
            // Role data is read in place from this buffer; with the NewDivorce switch on, the
            // trailing flag is consumed too and sets DivorceData.m_SmallRoleId.
            NetReadBuffer role = Wire.Read(Wire.Body(3u, 9u, "Bo", false, 520u, (byte)2, 100u, 0u, "Hi", 0u, true));
            CoupleData.SerializeCoupleData(role);
            Assert.True(CoupleData.m_HasCouple);
            Assert.Equal("Bo", CoupleData.m_MyCoupleInfo.m_CoupleName);
            Assert.Equal(520u, CoupleData.m_MyCoupleInfo.m_Intimacy);
            Assert.True(DivorceData.m_SmallRoleId);

            CoupleData.BeMarried(200u);
            Assert.True(CoupleData.m_MyCoupleInfo.m_HasMarried);
            // Keeping a reference shows that BeSeparate resets the shared info object in place
            // rather than only dropping it.
            var held = CoupleData.m_MyCoupleInfo;
            CoupleData.BeSeparate();
            Assert.False(CoupleData.m_HasCouple);
            Assert.False(held.m_HasMarried);
            Assert.Equal(string.Empty, held.m_CoupleName);
        }

        [Fact]
        public void CoupleDataRulesForNoPairTheDivorceSwitchSexAndRefuseReasons()
        {
            NetReadBuffer role = Wire.Read(Wire.Body(0u, 0u, "", false, 0u, (byte)0, 0u, 0u, "", 5u, (byte)42));
            CoupleData.SerializeCoupleData(role);
            Assert.False(CoupleData.m_HasCouple);
            // With no pair and the divorce switch off, reading stops after the couple fields,
            // leaving the next byte (42) for the following reader.
            Assert.Equal(42, role.GetByte());

            // For a boy main player the result is Male with the small role id as serialized above,
            // and Female once that id is 0; with no main player it is Male.
            CommonLogicData.MainPlayer.RoleAttr.IsBoy = true;
            Assert.Equal(Sex_Type.Male, CoupleData.GetCoupleSex());
            CoupleData.m_MyCoupleInfo.m_nSmallRoleId = 0;
            Assert.Equal(Sex_Type.Female, CoupleData.GetCoupleSex());
            CommonLogicData.MainPlayer = null;
            Assert.Equal(Sex_Type.Male, CoupleData.GetCoupleSex());

            // Refuse codes 2 and 9 map to these fixed texts.
            Assert.Equal("The player already has a partner.", CoupleData.GetRefuseReason(2));
            Assert.Equal("The player is busy and cannot answer now.", CoupleData.GetRefuseReason(9));
        }

        [Fact]
        public void AnnouncementsPutHotOnesFirstKeepTheirOrderNumberAndAreReplacedWhole()
        {
            // Version 4, three entries, one flag each; only the second is flagged. That entry
            // (index 2) is listed first and alone in the hot list, while the others keep their
            // 1-based indices.
            Wire.Receive<GameMsg_S2C_UpdateAnnouncement>(m_Observer, 4, (ushort)3, false, true, false);
            Assert.Equal(4, AnnouncementData.AnnounceVersion);
            Assert.Equal((byte)2, AnnouncementData.ListAnnounce[0].m_nIndex);
            Assert.Equal(new byte[] { 1, 3 }, AnnouncementData.ListAnnounce.Skip(1).Select(a => a.m_nIndex).OrderBy(i => i));
            Assert.Equal((byte)2, AnnouncementData.ListHotAnnounce.Single().m_nIndex);

            // A zero-count update replaces both lists wholesale with empty ones and still takes
            // the new version.
            Wire.Receive<GameMsg_S2C_UpdateAnnouncement>(m_Observer, 5, (ushort)0);
            Assert.Equal(5, AnnouncementData.AnnounceVersion);
            Assert.Empty(AnnouncementData.ListAnnounce);
            Assert.Empty(AnnouncementData.ListHotAnnounce);
        }
    }
}
