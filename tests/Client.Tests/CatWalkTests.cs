/*
 * Checks the cat walk contest's static client data: the lobby schedule, replay pages, cloth
 * groups, battle state, back stage room pairs, and screen and camera capture. These holders are
 * static and outlive a single fact, so each fact first clears or reseeds the part it reads,
 * through ReleaseCatWalkData, ReleaseCatWalkReplayPKData or InitCatWalkRuntimePK. Small helpers
 * build the inputs: a seeded lobby, a wire rank row, a one-item cloth group and a solid-colour
 * camera. The capture facts step the engine frame loop so that work spread over frames can finish
 * before the results are read.
 */
using System.Collections.Generic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Capture;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Item;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // Shares the engine's frame loop and scripts with the network tests, so never runs beside them.
    [Collection("Network")]
    public class CatWalkTests
    {
        /// <summary>
        /// Six stage times, 100 seconds apart, shared by both schedule facts. The asserts read
        /// Preparing's tick as 1200. With the clock at 1100, the Matching countdown comes out near
        /// 100 seconds.
        /// </summary>
        static readonly List<uint> s_Times = new List<uint> { 1000, 1100, 1200, 1300, 1400, 1500 };

        /// <summary>
        /// Seeds CatWalkData with the shared times. Only the stage, the clock and the enemy name
        /// vary between callers. The byte 7 appears in both the list and the map, and
        /// IsCurrentSeasonAttr(7) reads false once ReleaseCatWalkData has run.
        /// </summary>
        static void EnterLobby(CatWalkTimeStage stage, uint now, string enemy)
        {
            CatWalkData.InitCatWalkInfo(s_Times, now, 3, 2, stage, false, 4, 5, "title", enemy, new List<byte> { 7 },
                10, 20, 30, new Dictionary<byte, short> { { 7, 50 } });
        }

        /// <summary>
        /// Writes one rank row field by field, so the order must match the reader's. The member
        /// count goes out twice: as a uint after the leader byte, and as a ushort just before the
        /// member list. Each member is followed by a zero byte.
        /// </summary>
        static void PutRankRow(NetWriteBuffer body, uint rank, string group, params uint[] members)
        {
            body.PutUInt(rank);
            body.PutUInt(900 + rank);
            body.PutString(group);
            body.PutUInt(rank * 10);
            body.PutString("leader");
            body.PutByte(1);
            body.PutUInt((uint)members.Length);
            body.PutUShort(3);
            body.PutByte(2);
            // For rank 1 this writes 5000, and for rank 2 it writes 2500. Rank must not be zero,
            // because unsigned division by zero throws DivideByZeroException.
            body.PutUInt(5000 / rank);
            body.PutUShort((ushort)members.Length);
            foreach (uint member in members)
            {
                body.PutUInt(member);
                body.PutByte(0);
            }
        }

        [Fact]
        public void ScheduleAdvancesOneStageWhenItsCountdownRunsOut()
        {
            // Clears any stage, times or callbacks left in the static schedule by an earlier fact.
            CatWalkData.ReleaseCatWalkData();
            EnterLobby(CatWalkTimeStage.SigningUp, 1100, null);
            int entered = 0;
            // Counts entries into Matching. After two updates the count is still 1, so the
            // callback fires once on the transition and not on every update while Matching runs.
            CatWalkData.AttachTimeStageCallBack(CatWalkTimeStage.Matching, () => ++entered);

            // The second call does not move past Matching, because Matching's countdown is still
            // running.
            CatWalkData.UpdateCatWalkTimeStage();
            CatWalkData.UpdateCatWalkTimeStage();

            Assert.Equal(CatWalkTimeStage.Matching, CatWalkData.TimeStage);
            Assert.Equal(1, entered);
            // A range rather than an exact value, because the float countdown is the remaining
            // time until 1200 from a clock that has already ticked.
            Assert.InRange(CatWalkData.nCountDown, 99f, 100f);
            // GetStageTimeTick turns the stored seconds into DateTime ticks, so the expected value
            // is built the same way from Preparing's time, 1200.
            Assert.Equal(CommonFunc.ConvertSecondToDateTime(1200).Ticks, CatWalkData.GetStageTimeTick(CatWalkTimeStage.Preparing));
            Assert.False(CatWalkData.HasEnemy);
        }

        [Fact]
        public void ScheduleStopsAtTheEndAndMapsServerStates()
        {
            CatWalkData.ReleaseCatWalkData();
            // The clock sits at 1500, the last time in the list, so the schedule runs into End
            // with nothing after it.
            EnterLobby(CatWalkTimeStage.Challenging, 1500, "rival");
            bool fired = false;
            // The delegate is kept in a variable because removal has to name the same instance
            // that was attached; fired stays false only if the removal took effect.
            Callback onEnd = () => fired = true;
            CatWalkData.AttachTimeStageCallBack(CatWalkTimeStage.End, onEnd);
            CatWalkData.RemoveTimeStageCallBack(CatWalkTimeStage.End, onEnd);

            CatWalkData.UpdateCatWalkTimeStage();
            CatWalkData.UpdateCatWalkTimeStage();

            Assert.Equal(CatWalkTimeStage.End, CatWalkData.TimeStage);
            // At End the countdown reads zero and does not go negative.
            Assert.Equal(0f, CatWalkData.nCountDown);
            Assert.False(fired);
            Assert.True(CatWalkData.HasEnemy);
            // COUNT is not a stage with a stored time, so it yields zero ticks.
            Assert.Equal(0, CatWalkData.GetStageTimeTick(CatWalkTimeStage.COUNT));
            // Maps the server's show state to a client stage. A value outside the enum, here 99,
            // maps to None.
            Assert.Equal(CatWalkTimeStage.Challenging, CatWalkData.GetCatWalkTimeStage(ETShowState.ETShowState_Fighting));
            Assert.Equal(CatWalkTimeStage.None, CatWalkData.GetCatWalkTimeStage((ETShowState)99));

            // After release the enemy, the stage times and the season attribute 7 all read as
            // unset.
            CatWalkData.ReleaseCatWalkData();
            Assert.False(CatWalkData.HasEnemy);
            Assert.Equal(0, CatWalkData.GetStageTimeTick(CatWalkTimeStage.SigningUp));
            Assert.False(CatWalkData.IsCurrentSeasonAttr(7));
        }

        [Fact]
        public void ReplayPagesHoldThreeBattlesAndTheSelectedOneGivesPoseScores()
        {
            TShowRecordRound round = new TShowRecordRound();
            // Role 11 scored 75 on pose 2 in this round, and its clothes are worth 40.
            round.m_dicRoleScore = new Dictionary<uint, Dictionary<byte, byte>> { { 11, new Dictionary<byte, byte> { { 2, 75 } } } };
            round.m_dicRoleClothes = new Dictionary<uint, TShowClothGroup> { { 11, new TShowClothGroup { m_nScore = 40 } } };
            CatWalkReplayInfo second = new CatWalkReplayInfo();
            // The round records are stored under group 901, and role 11 is on that side.
            second.InitCatWalkReplayInfo(true, 901, 901, new List<uint> { 11 }, 902, new List<uint> { 21 },
                new Dictionary<uint, CatWalkBattlePlayerInfo>(), new Dictionary<uint, List<TShowRecordRound>> { { 901, new List<TShowRecordRound> { round } } });

            CatWalkReplayData.ReleaseCatWalkReplayPKData();
            // Page 1 with three battles per page covers indices 3 to 5. Only two infos are given,
            // so index 3 holds the empty info and index 4 holds second.
            CatWalkReplayData.AttachCatWalkReplayInfo(1, new List<CatWalkReplayInfo> { new CatWalkReplayInfo(), second });
            CatWalkReplayData.SelectCatWalkReplayInfo(4);

            // Index 5 lies inside attached page 1 even though nothing fills it, so the check
            // passes while the lookup returns null. Index 2 is on page 0, which was never
            // attached.
            Assert.True(CatWalkReplayData.CheckHasReplayInfo(5));
            Assert.Null(CatWalkReplayData.GetCatWalkReplayInfo(5));
            Assert.False(CatWalkReplayData.CheckHasReplayInfo(2));
            Assert.Same(second, CatWalkReplayData.SelectReplayInfo);
            // Round 0, role 11, pose 2 gives 75. A pose with no stored score, here 3, reads as 0
            // instead of failing.
            Assert.Equal(75, CatWalkReplayData.GetReplayPoseScore(0, 11, 2));
            Assert.Equal(0, CatWalkReplayData.GetReplayPoseScore(0, 11, 3));
            Assert.Equal(40, CatWalkReplayData.GetReplayRoundCloth(0)[11].m_nScore);
        }

        /// <summary>
        /// A cloth grid entry with the given score and one equipped item in cloth slot type 1,
        /// carrying the given item type.
        /// </summary>
        static CatWalkClothGridInfo Group(int score, uint itemType)
        {
            CEquipItem item = new CEquipItem { m_ItemInfo = new CItemInfo { m_nType = itemType } };
            return new CatWalkClothGridInfo { nScore = score, m_dicCloth = new Dictionary<ItemCloth_Type, CEquipItem> { { (ItemCloth_Type)1, item } } };
        }

        [Fact]
        public void ClothGroupsAreOrderedByScoreAndFreeSlotsFound()
        {
            CommonLogicData.MainPlayer = new GameObject("me").AddComponent<PlayerBase>();
            CommonLogicData.MainPlayer.RoleAttr = new PlayerAttr();
            // With four groups allowed, ids 0 to 3 are usable, so CheckGroupIDCanBeUse(4) is
            // false.
            CatWalkEquipData.MaxGroups = 4;
            // Groups at ids 0, 1 and 3 with scores 30, 10 and 20 leave id 2 free.
            CatWalkEquipData.SetClothGroup(new Dictionary<byte, CatWalkClothGridInfo> { { 0, Group(30, 501) }, { 1, Group(10, 502) }, { 3, Group(20, 503) } });

            // Ordered by ascending score: id 1 (10), then id 3 (20), then id 0 (30).
            Assert.Equal(new List<byte> { 1, 3, 0 }, CatWalkEquipData.ListArrClothItem);
            // The lowest unused id below the maximum is 2.
            Assert.Equal(2, CatWalkEquipData.GetFreeGroupID());
            Assert.True(CatWalkEquipData.CheckItemHasInUse(503));
            Assert.True(CatWalkEquipData.GetClothInfo(3).HasCloth((ItemCloth_Type)1, 503));
            Assert.False(CatWalkEquipData.CheckGroupIDCanBeUse(4));

            // Deleting group 1 makes 1 the lowest free id, and its item 502 stops counting as in
            // use.
            CatWalkEquipData.DeleteClothGroup(1);
            Assert.Equal(1, CatWalkEquipData.GetFreeGroupID());
            Assert.False(CatWalkEquipData.CheckItemHasInUse(502));
            // ReleaseData drops every group, so later lookups return null.
            CatWalkEquipData.ReleaseData();
            Assert.Null(CatWalkEquipData.GetClothInfo(3));
        }

        [Fact]
        public void BattleSidesScoresLoadingAndResultFollowTheStartNotice()
        {
            // The fight start body in wire order: room 77, group A 901, group B 902, then team A
            // with one role (11, byte 1), team B with two roles (21 with byte 0, 22 with byte 1),
            // and finally an empty list.
            NetWriteBuffer body = new NetWriteBuffer();
            body.PutUInt(77);
            body.PutUInt(901);
            body.PutUInt(902);
            body.PutUShort(1);
            body.PutUInt(11);
            body.PutByte(1);
            body.PutUShort(2);
            body.PutUInt(21);
            body.PutByte(0);
            body.PutUInt(22);
            body.PutByte(1);
            body.PutUShort(0);
            GameMsg_S2C_TShow_StartFighting start = new GameMsg_S2C_TShow_StartFighting();
            // Wire.Read turns the written buffer into a reader, so decoding sees exactly the bytes
            // written above.
            start.doDecode(Wire.Read(body));
            Dictionary<uint, CatWalkBattlePlayerInfo> players = new Dictionary<uint, CatWalkBattlePlayerInfo>();
            foreach (uint id in new uint[] { 11, 21, 22 })
            {
                players.Add(id, new CatWalkBattlePlayerInfo());
            }

            CatWalkBattleData.InitCatWalkRuntimePK(start.m_nFightRoomID, start.m_nDanceGroupA, start.m_listTeamAID, start.m_nDanceGroupB, start.m_listTeamBID, players);
            // Our group is 902, team B, so the true side answers with 902 and its members.
            CatWalkBattleData.SetMyDanceGroupID(902);

            Assert.Equal(902u, CatWalkBattleData.GetCatWalkGroupID(true));
            Assert.Equal(901u, CatWalkBattleData.GetCatWalkGroupID(false));
            // Index 1 on our side is role 22. The other side holds only role 11, so index 1 there
            // returns 0.
            Assert.Equal(22u, CatWalkBattleData.GetCatWalkTeamMemberRoleID(true, 1));
            Assert.Equal(0u, CatWalkBattleData.GetCatWalkTeamMemberRoleID(false, 1));
            // Role 11 belongs to the other group, and the check is false for it.
            Assert.False(CatWalkBattleData.CheckPlayerIsLeftOrRight(11));

            // Each call adds its clothes score to the player's total: 8 plus 5 gives 13.
            CatWalkBattleData.SetCurrentRoundCloth(11, new TShowClothGroup { m_nScore = 8 });
            CatWalkBattleData.SetCurrentRoundCloth(11, new TShowClothGroup { m_nScore = 5 });
            Assert.Equal(13f, CatWalkBattleData.GetCatWalkPlayerInfo(11).m_nTotalScore);
            Assert.True(CatWalkBattleData.IsPlayerHasCurrentRoundCloth(11));
            Assert.False(CatWalkBattleData.IsPlayerHasCurrentRoundCloth(21));

            // Loading counts as finished only when every player reports 100. One player at 99
            // holds it back.
            CatWalkBattleData.SetPlayerLoadProgress(11, 100);
            CatWalkBattleData.SetPlayerLoadProgress(21, 100);
            CatWalkBattleData.SetPlayerLoadProgress(22, 99);
            Assert.False(CatWalkBattleData.CheckIsAllPlayerLoadFinish());
            CatWalkBattleData.SetPlayerLoadProgress(22, 100);
            Assert.True(CatWalkBattleData.CheckIsAllPlayerLoadFinish());

            // Moving to the next round raises RoundCount from 0 to 1. Clearing last round's
            // clothes brings role 11's total back to 0.
            CatWalkBattleData.SelectNextRound();
            CatWalkBattleData.ClearAllLastRoundCloth();
            // Only 901 gets a score, so 902 still reads 0.
            CatWalkBattleData.SetCatWalkGroupScore(901, 12.5f);
            Assert.Equal(1, CatWalkBattleData.RoundCount);
            Assert.Equal(0f, CatWalkBattleData.GetCatWalkPlayerInfo(11).m_nTotalScore);
            Assert.Equal(12.5f, CatWalkBattleData.GetCatWalkGroupScore(901));
            Assert.Equal(0f, CatWalkBattleData.GetCatWalkGroupScore(902));

            Assert.False(CatWalkBattleData.HasResult);
            // A winner id of 902 is our group, so the result is both present and a win.
            CatWalkBattleData.SetWinGroupID(902);
            Assert.True(CatWalkBattleData.HasResult && CatWalkBattleData.IsWin);

            // Release clears the room id and the result, so the static battle starts empty for the
            // next user.
            CatWalkBattleData.ReleaseCatWalkBattleData();
            Assert.Equal(0u, CatWalkBattleData.RoomID);
            Assert.False(CatWalkBattleData.HasResult);
        }

        [Fact]
        public void BattleRulesForPoseBandsStrangersAndBackStageRooms()
        {
            // Sample points of the pose level bands: 100 gives 4, 76 gives 3, 75 gives 2, 26 gives
            // 1, 25 gives 0, and 101, which is out of range, gives 0.
            Assert.Equal(new[] { 4, 3, 2, 1, 0, 0 }, System.Array.ConvertAll(new[] { 100, 76, 75, 26, 25, 101 }, p => CatWalkBattleData.GetPoseLevel((byte)p)));

            CatWalkBattleData.InitCatWalkRuntimePK(1, 901, new List<uint> { 11 }, 902, new List<uint> { 21 }, new Dictionary<uint, CatWalkBattlePlayerInfo>());
            // Group 903 is neither side, so side lookups give 0 or null. With an empty player map,
            // role 11 has no info either.
            CatWalkBattleData.SetMyDanceGroupID(903);
            Assert.Equal(0u, CatWalkBattleData.GetCatWalkGroupID(true));
            Assert.Null(CatWalkBattleData.GetCatWalkTeamIDs(false));
            Assert.Null(CatWalkBattleData.GetCatWalkPlayerInfo(11));
            CatWalkBattleData.ReleaseCatWalkBattleData();

            CatWalkBackStageData.SetRoomTeamPair(5, 901);
            // A second team for room 5 replaces the first. A room that was never set, here 6,
            // returns 0.
            CatWalkBackStageData.SetRoomTeamPair(5, 902);
            Assert.Equal(902u, CatWalkBackStageData.GetTeamIDByRoomID(5));
            Assert.Equal(0u, CatWalkBackStageData.GetTeamIDByRoomID(6));
        }

        /// <summary>
        /// A camera that clears to one solid colour over a viewport rect at a given depth, so
        /// captured pixels have known colours.
        /// </summary>
        static Camera MakeCamera(float depth, Color colour, Rect rect)
        {
            Camera cam = new GameObject("cam").AddComponent<Camera>();
            cam.depth = depth;
            cam.clearFlags = CameraClearFlags.SolidColor;
            cam.backgroundColor = colour;
            cam.rect = rect;
            return cam;
        }

        [Fact]
        public void ScreenCaptureRunsOverFramesAndIgnoresASecondRequest()
        {
            Color red = new Color(1, 0, 0, 1);
            // Renders the full-screen red camera once so the screen being captured holds red
            // pixels.
            MakeCamera(0, red, new Rect(0, 0, 1, 1)).Render();
            // Capture runs as a coroutine, so the main coroutine runner has to exist first.
            MainCoroutine.InitMainCoroutine();
            int flashes = 0;
            Callback flash = () => ++flashes;
            // Counts the flash effect the capture broadcasts; it is asserted to fire once.
            Messenger.AddListener("PHOTOCAPTURE_SHOW_EFFECT", flash);
            List<string> calls = new List<string>();
            CaptureDataBase captured = null;

            // The start callback runs at once, and the end callback receives the capture data when
            // the capture finishes.
            CaptureData.CaptureImage(d => calls.Add("start"), d => captured = d, UIFlag.ui_catwalkmain);
            EngineLoop.Step(0.02f);
            // A request made while the first capture is still running is dropped: neither its
            // start nor its end callback ever runs.
            CaptureData.CaptureImage(d => calls.Add("second"), d => calls.Add("second end"), UIFlag.ui_chat);
            for (int i = 0; i < 3; ++i)
            {
                EngineLoop.Step(0.02f);
            }
            // Removed here so flashes from other facts are not counted by this listener.
            Messenger.RemoveListener("PHOTOCAPTURE_SHOW_EFFECT", flash);

            Assert.Equal(new List<string> { "start" }, calls);
            Assert.Equal(1, flashes);
            Assert.Equal(UIFlag.ui_catwalkmain, captured.m_NextShowUI);
            Assert.Equal(Screen.width, captured.m_Texture.width);
            // The far corner pixel is red, so the whole screen came from the red render.
            Assert.Equal(red, captured.m_Texture.GetPixel(Screen.width - 1, Screen.height - 1));
            Assert.StartsWith("LWTS_", captured.m_FileName);
            Assert.Equal(CommonValue.CaptureAbsoluteDir, captured.m_AbsoluteParentPath);
            ((CaptureData)captured).ReleaseImageAll();
            // ReleaseImageAll drops the captured texture.
            Assert.Null(captured.m_Texture);

            Transform dock = new GameObject("Dock").transform;
            // Attaches a capture button named PhotoCapture under the dock. Clicking it starts a
            // capture, and three frames later both its callbacks have run, while the earlier
            // second request still left no trace.
            PhotoCaptureControl.AttachPhotoCapture(dock, false, () => calls.Add("photo"), () => calls.Add("photo end"), ShareUIFlag.None);
            dock.Find("PhotoCapture").gameObject.SendMessage("OnClick");
            for (int i = 0; i < 3; ++i)
            {
                EngineLoop.Step(0.02f);
            }
            PhotoCaptureControl.DettachPhotoCapture();
            Object.Destroy(dock.gameObject);
            Assert.Equal(new List<string> { "start", "photo", "photo end" }, calls);
            ((CaptureData)captured).ReleaseImageAll();
        }

        [Fact]
        public void CameraCaptureDrawsByDepthAndTurnsTheImageByOrientation()
        {
            Color blue = new Color(0, 0, 1, 1);
            Color red = new Color(1, 0, 0, 1);
            // The blue camera, depth 1, covers the left half. The red camera, depth 0, covers the
            // full view. Blue has to draw last to stay visible over red.
            List<Camera> cams = new List<Camera> { MakeCamera(1, blue, new Rect(0, 0, 0.5f, 1)), MakeCamera(0, red, new Rect(0, 0, 1, 1)) };
            CaptureCameraData data = new CaptureCameraData();
            // Left half blue, right half red as rendered; each case names where the blue side lands.
            var cases = new[]
            {
                new { o = CaptureDataBase.TextureOrientation.LeftHorizontal, w = 4, x = 0, y = 0, bx = 3, by = 1 },
                new { o = CaptureDataBase.TextureOrientation.RightHorizontal, w = 4, x = 3, y = 1, bx = 0, by = 0 },
                new { o = CaptureDataBase.TextureOrientation.UpVertical, w = 2, x = 0, y = 3, bx = 1, by = 0 },
                new { o = CaptureDataBase.TextureOrientation.DownVertical, w = 2, x = 1, y = 0, bx = 0, by = 3 },
            };
            foreach (var c in cases)
            {
                // The capture is 4 by 2 and returns the same object. Horizontal orientations keep
                // width 4, and vertical ones swap to width 2 and height 4.
                Assert.Same(data, data.CaptureCamera(cams, 4, 2, c.o));
                Assert.Equal(c.w, data.m_Texture.width);
                Assert.Equal(blue, data.m_Texture.GetPixel(c.x, c.y));
                Assert.Equal(red, data.m_Texture.GetPixel(c.bx, c.by));
                Assert.Equal(c.o, data.GetOrientation());
            }
            // Afterwards the list's first entry has depth 0 and no target texture left on it.
            Assert.Equal(0f, cams[0].depth);
            Assert.Null(cams[0].targetTexture);

            // A null camera list returns null, yet the requested orientation is still stored:
            // GetOrientation reads UpVertical, not the last case's DownVertical.
            Assert.Null(data.CaptureCamera((List<Camera>)null, 4, 2, CaptureDataBase.TextureOrientation.UpVertical));
            Assert.Equal(CaptureDataBase.TextureOrientation.UpVertical, data.GetOrientation());
            // ReleaseTexture drops the texture, so m_Texture is null afterwards.
            data.ReleaseTexture();
            Assert.Null(data.m_Texture);
        }
    }
}
