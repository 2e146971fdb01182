/*
 * Drives the cat walk windows end to end through MainLogic, a loopback server and the UI manager.
 * Facts write server messages, step the frame loop, click controls, and then read labels, sprites
 * and active flags from the built windows, checking the requests the client sends back. Helpers
 * cut window parts out of prefab text, build rank rows and replies, and set up a room 7 battle.
 * Dispose undoes everything a fact may leave in shared statics, scenes and objects, and steps one
 * frame so the destroys take effect before the next fact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Common;
using PrideLor.Client.Network.DanceGroup;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class CatWalkUITests : IDisposable
    {
        /// <summary>
        /// Every object a fact creates is added here so Dispose can destroy it.
        /// </summary>
        List<GameObject> m_Objects = new List<GameObject>();
        /// <summary>
        /// The UnityLogic in place when the fact begins. Dispose puts it back in case a MainLogic
        /// registered another.
        /// </summary>
        IUnityLogic m_Logic = CommonLogicData.UnityLogic;

        public void Dispose()
        {
            CommonLogicData.RegisteredUnityLogic(m_Logic);
            // The stage scene the show or lobby loaded, with the show's listener.
            if (CSceneBehaviour.Current != null)
            {
                CatWalkScene scene = CSceneBehaviour.Current.GetComponent<CatWalkScene>();
                if (scene != null)
                {
                    // CreateDelegate builds a delegate with the same target and method as the one
                    // the scene registered, so the removal matches it. Without this, the destroyed
                    // scene would keep receiving round switch broadcasts in later facts.
                    Messenger.RemoveListener("CATWALK_ROUNDSWITCH_END", (Callback)Delegate.CreateDelegate(typeof(Callback), scene, "OnMessengerCutSceneFinishPlay"));
                    // The show's dancers, which the scene now builds from its templates.
                    foreach (PlayerBase dancer in ((Dictionary<byte, PlayerBase>)typeof(CatWalkScene).GetField("m_dicPlayerBase", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(scene)).Values)
                    {
                        UnityEngine.Object.Destroy(dancer.gameObject);
                    }
                }
                UnityEngine.Object.Destroy(CSceneBehaviour.Current.gameObject);
            }
            foreach (GameObject go in m_Objects)
            {
                UnityEngine.Object.Destroy(go);
            }
            CatWalkRankData.ReleaseRankData();
            CatWalkRankData.MaxRankCount = 0;
            MyDanceGroupData.m_MyGroupId = 0;
            CommonLogicData.MainPlayer = null;
            UIMgr.DestoryAllUI();
            CatWalkData.ReleaseCatWalkData();
            CatWalkRewardData.ReleaseRewardInfo();
            MyDanceGroupData.m_MyPosition = 0;
            MyDanceGroupData.m_MyGroupInfo = new DanceGroupInfo();
            TipsBoxMgr.s_Boxes.Clear();
            // Reseeds the battle with room 0, empty teams and no players, so later facts see no
            // leftover sides.
            CatWalkBattleData.InitCatWalkRuntimePK(0, 0, new List<uint>(), 0, new List<uint>(), null);
            CatWalkBattleData.SetWinGroupID(0);
            // One frame so the Destroy calls above actually run.
            EngineLoop.Step(0.01f);
        }

        // A view in the text prefab form, built and woken as the engine does for a window's part.
        T View<T>(params string[] lines) where T : Component
        {
            // Prefab.Parse is static and non-public, so it is reached by reflection. The first
            // text line names the component.
            Type prefab = typeof(GameObject).Assembly.GetType("UnityEngine.Prefab");
            GameObject asset = (GameObject)prefab.GetMethod("Parse", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { typeof(T).Name, string.Join("\n", lines) });
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(asset);
            m_Objects.Add(go);
            // One frame so the new object's wake-up calls run before its component is returned.
            EngineLoop.Step(0.01f);
            return go.GetComponent<T>();
        }

        // A window part cut out of the window's view, as the window's prefab builds it.
        T Part<T>(string window, string path) where T : Component
        {
            // Keeps only the prefab lines under the given path and strips the path off them. With
            // path Facial, a line "Facial/List.x = Facial/List" becomes "List.x = List", and a
            // reference "= Facial" becomes "= .".
            IEnumerable<string> lines = File.ReadAllLines(Path.Combine(Resources.RootPath, "UI/" + window + ".prefab"))
                .Where(l => l.StartsWith(path + "/") || l.StartsWith(path + "."))
                .Select(l => Regex.Replace(Regex.Replace(l.Substring(path.Length + 1), "(^|[=,] )" + path + "/", "$1"), "= " + path + "( |$)", "= .$1"));
            // The component's name goes first, as View expects.
            return View<T>(new[] { typeof(T).Name }.Concat(lines).ToArray());
        }

        // One rank row on the wire: rank, group, name, leader, leader name, boy, members, badge, wins, score, member heads.
        static object[] Row(uint rank, params uint[] members)
        {
            // Row(1, 31, 32), for example, gives group 901, name G1, score 100, and members 31
            // with byte 1 and 32 with byte 0.
            List<object> row = new List<object> { rank, 900 + rank, "G" + rank, 5u, "Lead", (byte)1, 6u, (ushort)1, (byte)3, rank * 100, (ushort)members.Length };
            foreach (uint member in members)
            {
                row.Add(member);
                row.Add((byte)(member % 2));
            }
            return row.ToArray();
        }

        // The server's rank page, which NetworkMgr hands to MainLogic (it stores the rows) and then to the tab (it draws them).
        static void Reply(Loopback server, uint page, uint total, uint myRank, params object[][] rows)
        {
            // The header is page, total, my rank and row count, followed by every row's fields
            // flattened in order. Until waits for the client to process the reply.
            server.Write(GameMsgType.MSG_S2C_TShow_GetRankListRes, Wire.Body(new object[] { page, total, myRank, (ushort)rows.Length }.Concat(rows.SelectMany(r => r)).ToArray()));
            Loopback.Until(GameMsgType.MSG_S2C_TShow_GetRankListRes);
        }

        static string Text(Component root, string path)
        {
            // Transform.Find returns null for a missing path, so a wrong path fails the fact with
            // a null reference.
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        static string Sprite(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<UISprite>().spriteName;
        }

        static bool Shown(Component root, string path)
        {
            // Reads activeSelf, the object's own flag, not whether a parent hides it.
            return root.transform.Find(path).gameObject.activeSelf;
        }

        [Fact]
        public void TheContestEntryOpensTheLobbyWhichSignsUpAndAsksForEachRankPageOnce()
        {
            MainLogic main = Boot();
            MyDanceGroupData.m_MyGroupId = 902;
            // The leader position lets this client sign up.
            MyDanceGroupData.m_MyPosition = (byte)TuanHuiPositionType.Tuanhuizhang;
            MyDanceGroupData.m_MyGroupInfo = new DanceGroupInfo { m_nResA = 11, m_nResB = 21, m_nResC = 31 };
            using (Loopback server = new Loopback())
            {
                // The dance group reply for the contest's entry (click place 3) asks to enter it; the answer opens the lobby.
                server.Write(GameMsgType.MSG_S2C_DanceGroupInfo, Wire.Body((byte)3, 902u, "Stars", (ushort)2, (ushort)0, (ushort)0, 100u, 100u, 100u, 0u, 0u, 0u, 0,
                    "", "", 0u, 0u, (ushort)0, (ushort)0));
                Loopback.Until(GameMsgType.MSG_S2C_DanceGroupInfo);
                // The dance group reply makes the client ask to enter the contest.
                server.Read(GameMsgType.MSG_C2S_TShow_Enter);
                server.Write(GameMsgType.MSG_S2C_TShow_EnterRes, Wire.Body((byte)4, 0u, 0u, 0u, 1000u, 1100u, 1200u, 1300u, 1400u, 1500u, 1050u, (ushort)3, (byte)2,
                    (byte)ETShowState.ETShowState_SigningUp, false, (ushort)0, (ushort)0, "Spring show", "", (ushort)2, (byte)7, (byte)8, 10u, 20u, 30u, (ushort)0));
                // Steps frames until the lobby window is showing.
                Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_catwalkmain));
                CatWalkMainUI_Control lobby = Wire.Window<CatWalkMainUI_Control>(UIFlag.ui_catwalkmain);
                Assert.Equal(new[] { "Spring show", "2", "No rival yet", "Sign up" }, new[] { "Title", "Period", "Enemy", "Main/Label" }.Select(p => Text(lobby, p)));
                // The two style bytes, 7 and 8, give sprites titai_7 and titai_8. A third style
                // slot has no data and stays hidden.
                Assert.Equal(new[] { "titai_7", "titai_8" }, new[] { Sprite(lobby, "Styles/Style0"), Sprite(lobby, "Styles/Style1") });
                Assert.False(Shown(lobby, "Styles/Style2"));

                // The leader signs up once the group holds more than each cost.
                Click(lobby, "Main");
                // Sign-up asks for confirmation first, and Yes sends the request.
                GameObject.Find("TipsBox/Box/Yes").SendMessage("OnClick");
                server.Read(GameMsgType.MSG_C2S_TShow_SignUp);

                Click(lobby, "Tabs/Rank");
                EngineLoop.Step(0.02f);
                CatWalkMainUI_Rank tab = lobby.transform.Find("Rank").GetComponent<CatWalkMainUI_Rank>();
                NetReadBuffer request = server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                // Opening the rank tab asks once with 0, 4 and 6.
                Assert.Equal(new uint[] { 0, 4, 6 }, new[] { request.GetUInt(), request.GetUInt(), request.GetUInt() });

                Reply(server, 0, 6, 2, Row(1, 31, 32), Row(2, 41), Row(3, 51), Row(4, 61));
                // Six ranks at four rows per page make two pages.
                Assert.Equal(2, tab.MaxPage);
                Assert.Equal("No.2", Text(tab, "MyRank/Label"));
                Assert.False(Shown(tab, "List/Loading"));
                Transform page = tab.transform.Find("List/Grid/Page0");
                Assert.Equal(new[] { "G1", "100" }, new[] { Text(page, "Item0/DanceGroupName"), Text(page, "Item0/Score") });
                Assert.Equal(new[] { "pf_diyi", "pf_disi" }, new[] { Sprite(page, "Item0/Rank"), Sprite(page, "Item3/Rank") });
                // Rank 2's row gets the self background; its group id is 902, ours, and its rank
                // equals my rank 2.
                Assert.Equal(new[] { "pf_bg", "pf_bg_self" }, new[] { Sprite(page, "Item0/bgBG"), Sprite(page, "Item1/bgBG") });
                // Row 1 has two members, so Member1 shows. Row 2 has one, so its Member1 stays
                // hidden.
                Assert.Equal(new[] { true, true, false }, new[] { "Item0/Member1", "Item1/Member0", "Item1/Member1" }.Select(p => Shown(page, p)));

                // The last page holds ranks 5 and 6: past four they show their number, the other rows stay hidden.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragNext();
                Assert.Equal(1u, server.Read(GameMsgType.MSG_C2S_TShow_GetRankList).GetUInt());
                Reply(server, 1, 6, 2, Row(5, 71), Row(6, 81));
                page = tab.transform.Find("List/Grid/Page1");
                // Rank 5 is written as text, zero-padded to two digits, and the medal sprite is
                // hidden.
                Assert.Equal("NO.05", Text(page, "Item0/RankText"));
                Assert.False(Shown(page, "Item0/Rank"));
                // Only two rows came back, so Item2 stays hidden.
                Assert.False(Shown(page, "Item2"));

                // A page already held is drawn from what was stored, without asking again.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragPrevious();
                // No new request is read and the loading mark stays hidden, because page 0 is
                // already stored.
                Assert.False(Shown(tab, "List/Loading"));
                Assert.Equal("G4", Text(tab, "List/Grid/Page0/Item3/DanceGroupName"));
                Quit(main);
            }
        }

        // Room 7: group 901 with roles 11 and 12 against 902 with role 21.
        static void Battle()
        {
            // Only 11 is marked a boy. The player map names all three roles so the show can label
            // them.
            Dictionary<uint, CatWalkBattlePlayerInfo> players = new Dictionary<uint, CatWalkBattlePlayerInfo>();
            players[11] = new CatWalkBattlePlayerInfo { m_isBoy = true, m_strName = "Ann" };
            players[12] = new CatWalkBattlePlayerInfo { m_strName = "Bo" };
            players[21] = new CatWalkBattlePlayerInfo { m_strName = "Cy" };
            CatWalkBattleData.InitCatWalkRuntimePK(7, 901, new List<uint> { 11, 12 }, 902, new List<uint> { 21 }, players);
            // Our group is 901, so the show's win is tied to winner id 901.
            CatWalkBattleData.SetMyDanceGroupID(901);
        }

        // Room 7: group 901 with roles 11 (a boy) and 12 against 902 with role 21, as the fight start names them.
        static void StartFighting(Loopback server)
        {
            // The same room and teams as Battle, sent as a fight start with a three-entry name
            // list.
            server.Write(GameMsgType.MSG_S2C_TShow_StartFighting, Wire.Body(7u, 901u, 902u, (ushort)2, 11u, (byte)1, 12u, (byte)0, (ushort)1, 21u, (byte)0,
                (ushort)3, 11u, "Ann", 12u, "Bo", 21u, "Cy"));
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_catwalkpk));
        }

        MainLogic Boot()
        {
            // Clears tips boxes left by earlier facts and sets our group to 901 before MainLogic
            // starts.
            TipsBoxMgr.s_Boxes.Clear();
            MyDanceGroupData.m_MyGroupId = 901;
            MainLogic main = new GameObject("MainLogic").AddComponent<MainLogic>();
            m_Objects.Add(main.gameObject);
            return main;
        }

        // The client goes before the server, so no disconnect box is left for later.
        static void Quit(MainLogic main)
        {
            // One frame after destroying MainLogic so it is really gone before the loopback server
            // is disposed.
            UnityEngine.Object.Destroy(main.gameObject);
            EngineLoop.Step(0.01f);
        }

        [Fact]
        public void TheFightStartOpensTheShowWhoseCutSceneScoresNameCardsAndResultFollowTheBattle()
        {
            MainLogic main = Boot();
            using (Loopback server = new Loopback())
            {
                StartFighting(server);
                // Opening the show asks for room 7's fight data.
                Assert.Equal(7u, server.Read(GameMsgType.MSG_C2S_TShow_RequestFightData).GetUInt());
                CatWalkPKUI_Control show = Wire.Window<CatWalkPKUI_Control>(UIFlag.ui_catwalkpk);
                // The result, the emote button and the emote panel all start hidden.
                Assert.False(Shown(show, "Result") || Shown(show, "FacialBtn") || Shown(show, "Facial"));
                CatWalkPKUI_CutScene cut = show.transform.Find("PK/CutScene").GetComponent<CatWalkPKUI_CutScene>();
                Assert.Equal(new[] { true, true, false, true, false, false },
                    new[] { "Left/Icon0", "Left/Icon1", "Left/Icon2", "Right/Icon0", "Right/Icon1", "Right/Icon2" }.Select(n => Shown(cut, n)));
                // Round 12 is shown as two digit sprites: 1 gives t_huihe_01 and 2 gives
                // t_huihe_02.
                cut.SetCurRound(12);
                Assert.Equal(new[] { "t_huihe_01", "t_huihe_02" }, new[] { Sprite(cut, "Round1"), Sprite(cut, "Round2") });

                // The VS mark starts small and clear.
                TweenScale scale = cut.transform.Find("VS").GetComponent<TweenScale>();
                scale.from = Vector3.zero;
                scale.to = new Vector3(2, 2, 1);
                cut.transform.Find("VS").GetComponent<TweenAlpha>().from = 0;
                // ResetAni puts the VS tweens back at their start values: zero scale and zero
                // alpha.
                cut.ResetAni();
                Assert.Equal(Vector3.zero, scale.transform.localScale);
                Assert.Equal(0, cut.transform.Find("VS").GetComponent<UIPanel>().alpha);

                // The scene's round switch hides the scores while the cut scene plays, two seconds.
                Messenger.Broadcast("CATWALK_ROUNDSWITCH_BEGIN");
                EngineLoop.Step(0.02f);
                Assert.False(Shown(show, "PK/Score"));
                // The 2.1 second step runs past the two-second cut scene, and one more frame shows
                // the scores again.
                EngineLoop.Step(2.1f);
                EngineLoop.Step(0.02f);
                Assert.True(Shown(show, "PK/Score"));

                // The round's data (both groups at 0, role 11's clothes worth 40) brings the first pair: names, scores and team totals.
                NetWriteBuffer data = Wire.Body((ushort)2, 901u);
                data.PutFloat(0);
                data.PutUInt(902);
                data.PutFloat(0);
                data.PutUShort(1);
                data.PutUInt(11);
                data.PutByte(0);
                data.PutInt(40);
                data.PutUShort(0);
                data.PutUShort(1);
                data.PutUInt(11);
                server.Write(GameMsgType.MSG_S2C_TShow_RequestFightDataRes, data);
                Loopback.Until(GameMsgType.MSG_S2C_TShow_RequestFightDataRes);
                // Role 11's clothes worth 40 set both its score and its team total to 40. The
                // right side stays at 0.
                Assert.Equal(new[] { "Ann", "40", "40", "Cy", "0", "0" },
                    new[] { "Left/Name", "Left/Score", "Left/Team", "Right/Name", "Right/Score", "Right/Team" }.Select(p => Text(show, "PK/Score/" + p)));

                Transform card = show.transform.Find("PK/LeftCard/Card");
                Assert.Equal(new Vector3(3, 0, 0), card.Find("Star").GetComponent<TweenPosition>().to);
                // The card waits far off screen at 3600 until the pose time begins.
                Assert.Equal(new Vector3(3600, 3600, 0), card.localPosition);
                Messenger.Broadcast("CATWALK_PK_BEGINPOSE_TIME");
                Assert.Equal(Vector3.zero, card.localPosition);
                // Eighteen steps of 0.2 seconds, 3.6 seconds in all, are enough for the card to go
                // back off screen.
                for (int i = 0; i < 18; i++)
                {
                    EngineLoop.Step(0.2f);
                }
                Assert.Equal(new Vector3(3600, 3600, 0), card.localPosition);
                NetReadBuffer loading = server.Read(GameMsgType.MSG_C2S_TShow_SyncLoading);
                // The loading sync carries room 7 and the value 50.
                Assert.Equal(new[] { 7u, 50u }, new uint[] { loading.GetUInt(), loading.GetByte() });

                // Not a tie, and the winner is 901, our group, so the result shows Win together
                // with the emote button.
                server.Write(GameMsgType.MSG_S2C_TShow_EndFighting, Wire.Body(false, 901u, (ushort)0));
                Loopback.Until(GameMsgType.MSG_S2C_TShow_EndFighting);
                Messenger.Broadcast("CATWALK_PK_RESULT");
                EngineLoop.Step(0.02f);
                Assert.True(Shown(show, "Result/Win") && Shown(show, "FacialBtn"));
                Click(show, "FacialBtn");
                Assert.True(Shown(show, "Facial"));
                Quit(main);
            }
        }

        // The server names the winner, drawing lots on a tie: only our group named shows the win.
        [Fact]
        public void TheShowResultIsAWinOnlyWhenTheServerNamesOurGroup()
        {
            MainLogic main = Boot();
            // Covers a win, a plain loss, and a lost draw of lots. Only 901 counts as ours.
            var cases = new[] { new { random = false, winner = 901u }, new { random = false, winner = 902u }, new { random = true, winner = 902u } };
            foreach (var c in cases)
            {
                Battle();
                UIMgr.ShowUISync(UIFlag.ui_catwalkpk);
                CatWalkPKUI_Control show = Wire.Window<CatWalkPKUI_Control>(UIFlag.ui_catwalkpk);
                EngineLoop.Step(0.02f);
                // Hands the decoded end message straight to MainLogic rather than through a
                // server.
                Wire.Deliver(main, Wire.Decode<GameMsg_S2C_TShow_EndFighting>(c.random, c.winner, (ushort)0));
                Messenger.Broadcast("CATWALK_PK_RESULT");
                EngineLoop.Step(0.02f);
                Assert.Equal(c.winner == 901, Shown(show, "Result/Win"));
                Assert.Equal(c.winner != 901, Shown(show, "Result/Lose"));
                // Destroys the window so the next case opens a fresh one.
                UIMgr.DestoryAllUI();
            }
        }

        [Fact]
        public void EmotesQueuePerDancerAndReuseTheirIcon()
        {
            PlayerBase me = new GameObject("me").AddComponent<PlayerBase>();
            m_Objects.Add(me.gameObject);
            me.RoleAttr = new PlayerAttr { RoleID = 11, IsBoy = true };
            me.transform.position = new Vector3(1, 0, 0);
            CommonLogicData.MainPlayer = me;
            GameObject sceneRoot = new GameObject("scene");
            m_Objects.Add(sceneRoot);
            sceneRoot.AddComponent<CSceneBehaviour>();
            // The scene object is inactive, so CatWalkScene is added without its own start-up
            // running. Its camera and dancers are set by hand below.
            sceneRoot.SetActive(false);
            CatWalkScene scene = sceneRoot.AddComponent<CatWalkScene>();
            Camera main = new GameObject("main").AddComponent<Camera>();
            m_Objects.Add(main.gameObject);
            main.transform.position = new Vector3(0, 0, -10);
            Fields.Set(scene, "m_MainCamera", main);
            // Slot 0 holds the main player, role 11, at x equal to 1.
            Fields.Set(scene, "m_dicPlayerBase", new Dictionary<byte, PlayerBase> { { 0, me } });

            CatWalkPKUI_FacialExControl emotes = Part<CatWalkPKUI_FacialExControl>("ui_catwalkpk", "Facial");
            Camera ui = emotes.transform.Find("Camera").GetComponent<Camera>();
            Assert.Equal(new[] { "titai_bq_03", "Cheer" }, new[] { Sprite(emotes, "List/Emote3/Icon"), Text(emotes, "List/Emote3/Name") });
            // Clicking twice queues two emotes for role 11. Both play on one icon named after the
            // role id.
            Click(emotes, "List/Emote3");
            Click(emotes, "List/Emote3");
            Transform icon = emotes.transform.Find("11");
            Assert.Equal("titai_bq_03", icon.GetComponent<UISprite>().spriteName);
            // Over the dancer: the UI camera sees as the main one does, so the icon is one unit right too.
            Assert.Equal(1, icon.position.x, 3);
            // The child count stays 4 while the second emote plays, so no second icon is made.
            Assert.Equal(4, emotes.transform.childCount);

            // The second emote waits for the first to fade, then plays on the same icon.
            EngineLoop.Step(1.05f);
            Assert.True(icon.gameObject.activeSelf);
            Assert.Equal(4, emotes.transform.childCount);
            // Each emote lasts about one second, so both have ended after about 2.1 seconds and
            // the icon is hidden.
            EngineLoop.Step(1.05f);
            Assert.False(icon.gameObject.activeSelf);

            // A player with no dancer in the show gets no icon.
            CommonLogicData.MainPlayer = me.gameObject.AddComponent<PlayerBase>();
            CommonLogicData.MainPlayer.RoleAttr = new PlayerAttr { RoleID = 99 };
            emotes.ClickFacialEx(1);
            // No icon is made for role 99, and role 11's hidden icon is not touched.
            Assert.Null(emotes.transform.Find("99"));
            Assert.False(icon.gameObject.activeSelf);
        }

        static void Click(Component wnd, string path)
        {
            // Sends OnClick to the object at the path as a click would, so a missing path fails
            // with a null reference.
            wnd.transform.Find(path).gameObject.SendMessage("OnClick");
        }
    }
}
