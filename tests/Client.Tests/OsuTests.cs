/*
 * Plays osu-mode matches from text stages through UIMgr and the engine loop, and checks judging,
 * combo, scoring and stage parsing. Each test gets fresh fixture state: the constructor makes a
 * main player in a one-player challenge room, and Dispose tears the UI and room statics down
 * again. Open loads a stage and waits for its window, PlayTo advances match time in 20 ms frames,
 * and Press triggers the note for a beat, so each test reads as a timeline of presses. COsuResult
 * and COsuCombo are also driven directly, and COsuStageInfo.Parse is fed stages it must reject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Room;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class OsuTests : IDisposable
    {
        // Round 0 opens at 0.5 with notes at 2 and 2.5, round 1 opens at 3 with a note at 4.5, the stage closes at 5.
        const string Stage = "0.5 4 0 0\n2 0 -100 0\n2.5 0 100 0\n3 4 0 0\n4.5 0 0 50\n5 4 0 0\n";

        PlayerBase m_Me;

        public OsuTests()
        {
            m_Me = new GameObject("me").AddComponent<PlayerBase>();
            m_Me.RoleAttr = new PlayerAttr { RoleID = 7, IsBoy = true };
            CommonLogicData.MainPlayer = m_Me;
            RoomData.m_ListRoomPlayer = new List<PlayerBase> { m_Me };
            RoomData.RoomType = CreateRoomType.Challenge;
        }

        public void Dispose()
        {
            // xUnit calls this after each test, so windows and statics a match set up do not leak
            // into the next test.
            UIMgr.DestoryAllUI();
            UnityEngine.Object.Destroy(m_Me.gameObject);
            CommonLogicData.MainPlayer = null;
            RoomData.m_ListRoomPlayer = new List<PlayerBase>();
            RoomData.byteStage = null;
        }

        static COsuControl Open(string stage)
        {
            RoomData.byteStage = Encoding.UTF8.GetBytes(stage);
            RoomData.m_SongMode = SongMode.Osu;
            IEnumerator itor = UIMgr.LoadMatch(RoomData.byteStage);
            while (itor.MoveNext())
            {
            }
            COsuControl wnd = Wire.Window<COsuControl>(UIFlag.ui_osu);
            // Allows up to 10 frames of 0.05 s, half a second, for the window to report ReadyShow.
            for (int i = 0; i < 10 && !wnd.ReadyShow; i++)
            {
                EngineLoop.Step(0.05f);
            }
            Assert.True(wnd.ReadyShow);
            return wnd;
        }

        static void PlayTo(COsuControl wnd, float time)
        {
            CMatchBase match = wnd.GetComponentsInChildren<CMatchBase>()[0];
            // Stops once match time is within 1 ms of the target, or after 1000 frames, which is
            // 20 s of stepped time.
            for (int i = 0; i < 1000 && match.CurrentTime < time - 0.001f; i++)
            {
                EngineLoop.Step(0.02f);
            }
        }

        static void Press(COsuControl wnd, float beat)
        {
            COsuClickMono note = wnd.transform.Find("Osu/Ops").GetComponentsInChildren<COsuClickMono>()
                .First(n => !n.IsEnd && Mathf.Approximately(n.Operator.BeatTime, beat));
            note.gameObject.SendMessage("OnPress", true);
            note.gameObject.SendMessage("OnPress", true);
        }

        static T Part<T>(COsuControl wnd, string path) where T : Component
        {
            return wnd.transform.Find(path).GetComponent<T>();
        }

        [Fact]
        public void AMatchOpensCountsDownAndScoresRoundsWithFullCombo()
        {
            COsuControl wnd = Open(Stage);
            COsuAnimation osu = Part<COsuAnimation>(wnd, "Osu");
            Assert.Equal(20, wnd.transform.Find("Osu/Ops").GetComponentsInChildren<COsuClickMono>(true).Length);
            Assert.False(wnd.transform.Find("BigMamaTarget").gameObject.activeSelf);
            PlayMakerFSM allCombo = m_Me.RolePivot.PivotFixed.GetComponentsInChildren<PlayMakerFSM>()[0];
            Assert.Equal(2.09484f, allCombo.transform.localPosition.y);

            // At 1.1 s, past round 0's start at 0.5, the countdown has moved from Ready to Go.
            PlayTo(wnd, 1.1f);
            Assert.False(wnd.transform.Find("Osu/Ready").gameObject.activeSelf);
            Assert.True(wnd.transform.Find("Osu/Go").gameObject.activeSelf);
            PlayMakerFSM roundFsm = Part<PlayMakerFSM>(wnd, "Osu/RoundCount");
            Assert.Equal("Round 1", roundFsm.FsmVariables.GetFsmString("RoundInfo").Value);

            PlayTo(wnd, 2f);
            Press(wnd, 2f);
            // The list is taken before the round ends, so the asserts below still see round 0's
            // ranks after a new round starts.
            List<WrappedInt> round0 = osu.OsuResult.LatestRoundRank;
            PlayTo(wnd, 2.5f);
            Press(wnd, 2.5f);
            EngineLoop.Step(0.05f);
            Assert.Equal(new[] { (int)BeatResultRank.Perfect, (int)BeatResultRank.Perfect }, round0.Select(r => r.nRank));
            Assert.Equal(1, osu.OsuResult.AllComboCombo.Value);
            Assert.Contains("PlayAllCombo", allCombo.m_SentEvents);
            Assert.Equal("600", Part<UILabel>(wnd, "TopInfo/RoundMark").text);
            // A missed key ball must log nothing, and it resets the all-combo count from 1 to 0.
            Assert.Empty(Steps.Logged(() => osu.OnOperatorEnd(new GameObject("key"), new COsuOperator(EOSU_OPERATOR_TYPE.EOSU_OPERATOR_TYPE_CLICK, 0, 2.6f, Vector3.zero) { IsKeyBall = true }, BeatResultRank.Miss)));
            Assert.Equal(0, osu.OsuResult.AllComboCombo.Value);

            // Playing to the stage's close at 5 lets the note at 4.5 pass unpressed, so the combo
            // stays 0, the total mark is still round 0's 600, and the round mark reads 0.
            PlayTo(wnd, 5f);
            Assert.Equal("Final Round", roundFsm.FsmVariables.GetFsmString("RoundInfo").Value);
            Assert.Equal(0, osu.OsuResult.AllComboCombo.Value);
            Assert.Equal(0, osu.OsuResult.ComboCount.Value);
            Assert.Equal("600", Part<UILabel>(wnd, "TopInfo/Mark").text);
            Assert.Equal("0", Part<UILabel>(wnd, "TopInfo/RoundMark").text);
            Assert.Equal(2, roundFsm.m_SentEvents.Count(e => e == "finalround"));

            UIMgr.HideUI(UIFlag.ui_osu);
            RoomData.m_SongMode = (SongMode)1;
            IEnumerator other = UIMgr.LoadMatch(RoomData.byteStage);
            while (other.MoveNext())
            {
            }
            RoomData.m_SongMode = SongMode.Osu;
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_osu));
        }

        [Fact]
        public void HitsAreRankedByTheirDistanceFromTheBeat()
        {
            string stage = "0 4 0 0\n2 0 0 0\n3 0 0 0\n4 0 0 0\n5 0 0 0\n6 0 0 0\n7 0 0 0\n8 4 0 0\n";
            COsuControl wnd = Open(stage);
            COsuAnimation osu = Part<COsuAnimation>(wnd, "Osu");
            List<WrappedInt> ranks = osu.OsuResult.LatestRoundRank;
            // Each note is pressed this far from its beat: on time, 0.15 late, 0.25 early, 0.35
            // late and 0.6 early.
            float[] offsets = { 0f, 0.15f, -0.25f, 0.35f, -0.6f };
            COsuCombo combo = Part<COsuCombo>(wnd, "Osu/Combo");
            for (int i = 0; i < offsets.Length; i++)
            {
                PlayTo(wnd, 2 + i + offsets[i]);
                Press(wnd, 2 + i);
                // The first three hits grow the combo to 1, 2 and 3; the Bad at 0.35 and the Miss
                // at 0.6 reset it to 0.
                Assert.Equal(i < 3 ? i + 1 : 0, combo.ComboCount);
            }
            // The note at 7 is never pressed, so by 7.5 it has gone by and becomes the sixth rank,
            // a Miss.
            PlayTo(wnd, 7.5f);
            BeatResultRank[] expected = { BeatResultRank.Perfect, BeatResultRank.Good, BeatResultRank.Cool, BeatResultRank.Bad, BeatResultRank.Miss, BeatResultRank.Miss };
            Assert.Equal(expected.Select(r => (int)r), ranks.Select(r => r.nRank));
            Assert.Equal(0, osu.OsuResult.AllComboCombo.Value);
        }

        [Fact]
        public void ComboGrowsOnGoodHitsAndBreaksOnBadOrMiss()
        {
            COsuResult result = new COsuResult();
            result.InitOsuResult();
            // None is skipped: it adds to neither the combo nor the round's operator count, which
            // leaves both at 3.
            foreach (BeatResultRank rank in new[] { BeatResultRank.Perfect, BeatResultRank.Good, BeatResultRank.None, BeatResultRank.Cool })
            {
                result.AddRank(rank);
            }
            Assert.Equal(3, result.ComboCount.Value);
            Assert.Equal(3, result.LatestRoundOperatorCount.Value);
            Assert.Equal(600, result.LatestRoundMark.Value);
            result.AddRank(BeatResultRank.Bad);
            Assert.Equal(0, result.ComboCount.Value);
            Assert.Equal(50, result.LatestBeatMark.Value);
            // The round combo keeps the best run of 3 after Bad resets the current combo.
            Assert.Equal(3, result.LatestRoundComboCount.Value);

            List<WrappedInt> finished = result.LatestRoundRank;
            result.StartNewRound();
            // StartNewRound gives the result a new list rather than clearing the old one, which
            // keeps its 4 ranks: Perfect, Good, Cool and Bad, with None never recorded.
            Assert.Equal(4, finished.Count);
            Assert.Empty(result.LatestRoundRank);
            Assert.Equal(0, result.LatestRoundMark.Value);

            GameObject go = new GameObject("combo");
            PlayMakerFSM fsm = go.AddComponent<PlayMakerFSM>();
            COsuCombo combo = go.AddComponent<COsuCombo>();
            UILabel label = go.AddComponent<UILabel>();
            // The FSM and the label are private serialized fields, so they are set by reflection
            // as a prefab would set them.
            typeof(COsuCombo).GetField("m_FSM", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(combo, fsm);
            typeof(COsuCombo).GetField("m_Lable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(combo, label);
            for (int i = 0; i < 6; i++)
            {
                combo.ComboCount += 1;
            }
            combo.ComboCount = 0;
            // Six increments and a reset yield exactly these three events in this order, and the
            // label still ends with the count of 6 after the reset.
            Assert.Equal(new[] { "effectin", "count", "effectout" }, fsm.m_SentEvents);
            Assert.EndsWith("O [ff1cac]6", label.text);
            UnityEngine.Object.Destroy(go);
        }

        [Fact]
        public void AStageThatCanNotBeReadLeavesTheMatchUnstarted()
        {
            Assert.Null(COsuStageInfo.Parse(null));
            // Each of these stages is rejected: no opening round line, no closing line, a second
            // field that is neither 0 nor 4, and beat times that go backwards.
            Assert.Null(COsuStageInfo.Parse(Encoding.UTF8.GetBytes("2 0 0 0\n3 4 0 0\n")));
            Assert.Null(COsuStageInfo.Parse(Encoding.UTF8.GetBytes("0 4 0 0\n2 0 0 0\n")));
            Assert.Null(COsuStageInfo.Parse(Encoding.UTF8.GetBytes("0 4 0 0\n2 9 0 0\n3 4 0 0\n")));
            Assert.Null(COsuStageInfo.Parse(Encoding.UTF8.GetBytes("0 4 0 0\n3 0 0 0\n2 0 0 0\n4 4 0 0\n")));

            COsuStageInfo info = COsuStageInfo.Parse(Encoding.UTF8.GetBytes(Stage));
            // The lines at 0.5, 3 and 5, the two openings and the close, count as three rounds.
            Assert.Equal(3, info.RoundCount);
            Assert.Equal(new[] { false, true, true }, info.OperatorList.Select(o => o.IsKeyBall));

            // A stage that fails to parse still opens a ready window, but the match clock stays at
            // 0.
            COsuControl wnd = Open("0 4 0 0\n2 0 0 0\n");
            EngineLoop.Step(0.05f);
            Assert.Equal(0f, wnd.GetComponentsInChildren<CMatchBase>()[0].CurrentTime);
        }
    }
}
