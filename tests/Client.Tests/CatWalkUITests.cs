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
        List<GameObject> m_Objects = new List<GameObject>();

        public void Dispose()
        {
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
            MyDanceGroupData.m_MyGroupInfo = null;
            TipsBoxMgr.s_Boxes.Clear();
            CatWalkBattleData.InitCatWalkRuntimePK(0, 0, new List<uint>(), 0, new List<uint>(), null);
            EngineLoop.Step(0.01f);
        }

        // A view in the text prefab form, built and woken as the engine does for a window's part.
        T View<T>(params string[] lines) where T : Component
        {
            Type prefab = typeof(GameObject).Assembly.GetType("UnityEngine.Prefab");
            GameObject asset = (GameObject)prefab.GetMethod("Parse", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { typeof(T).Name, string.Join("\n", lines) });
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(asset);
            m_Objects.Add(go);
            EngineLoop.Step(0.01f);
            return go.GetComponent<T>();
        }

        // A window part cut out of the window's view, as the window's prefab builds it.
        T Part<T>(string window, string path) where T : Component
        {
            IEnumerable<string> lines = File.ReadAllLines(Path.Combine(Resources.RootPath, "UI/" + window + ".prefab"))
                .Where(l => l.StartsWith(path + "/") || l.StartsWith(path + "."))
                .Select(l => Regex.Replace(Regex.Replace(l.Substring(path.Length + 1), "(^|[=,] )" + path + "/", "$1"), "= " + path + "( |$)", "= .$1"));
            return View<T>(new[] { typeof(T).Name }.Concat(lines).ToArray());
        }

        // One rank row on the wire: rank, group, name, leader, leader name, boy, members, badge, wins, score, member heads.
        static object[] Row(uint rank, params uint[] members)
        {
            List<object> row = new List<object> { rank, 900 + rank, "G" + rank, 5u, "Lead", (byte)1, 6u, (ushort)1, (byte)3, rank * 100, (ushort)members.Length };
            foreach (uint member in members)
            {
                row.Add(member);
                row.Add((byte)(member % 2));
            }
            return row.ToArray();
        }

        // The server's rank page handed on as NetworkMgr does: MainLogic stores the rows first, then the tab draws them.
        static void Reply(CatWalkMainUI_Rank tab, uint page, uint total, uint myRank, params object[][] rows)
        {
            GameMsg_S2C_TShow_GetRankListRes msg = (GameMsg_S2C_TShow_GetRankListRes)GameMsg_S2C_TShow_GetRankListRes.CreateMsg();
            Assert.True(msg.doDecode(Wire.Read(Wire.Body(new object[] { page, total, myRank, (ushort)rows.Length }.Concat(rows.SelectMany(r => r)).ToArray()))));
            CatWalkRankData.SelfGroupRank = msg.m_nMyRank;
            CatWalkRankData.MaxRankCount = msg.m_nTotalCount;
            foreach (CatWalkRankGroupInfo info in msg.m_listGroupInfo)
            {
                CatWalkRankData.AttachRankInfo(info.m_nRank, info);
            }
            Wire.Deliver(tab, msg);
        }

        static string Text(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        static string Sprite(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<UISprite>().spriteName;
        }

        static bool Shown(Component root, string path)
        {
            return root.transform.Find(path).gameObject.activeSelf;
        }

        [Fact]
        public void RankTabAsksForEachPageOnceAndDrawsIt()
        {
            MyDanceGroupData.m_MyGroupId = 902;
            CatWalkMainUI_Rank tab = Part<CatWalkMainUI_Rank>("ui_catwalkmain", "Rank");
            using (Loopback server = new Loopback())
            {
                tab.InitRank();
                NetReadBuffer request = server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Assert.Equal(new uint[] { 0, 4, 6 }, new[] { request.GetUInt(), request.GetUInt(), request.GetUInt() });
                Assert.True(Shown(tab, "List/Loading"));

                Reply(tab, 0, 6, 2, Row(1, 31, 32), Row(2, 41), Row(3, 51), Row(4, 61));
                Assert.Equal(2, tab.MaxPage);
                Assert.Equal("No.2", Text(tab, "MyRank/Label"));
                Assert.False(Shown(tab, "List/Loading"));
                Transform page = tab.transform.Find("List/Grid/Page0");
                Assert.Equal(new[] { "G1", "100" }, new[] { Text(page, "Item0/DanceGroupName"), Text(page, "Item0/Score") });
                Assert.Equal(new[] { "pf_diyi", "pf_disi" }, new[] { Sprite(page, "Item0/Rank"), Sprite(page, "Item3/Rank") });
                Assert.Equal(new[] { "pf_bg", "pf_bg_self" }, new[] { Sprite(page, "Item0/bgBG"), Sprite(page, "Item1/bgBG") });
                Assert.Equal(new[] { true, true, false }, new[] { "Item0/Member1", "Item1/Member0", "Item1/Member1" }.Select(p => Shown(page, p)));

                // The last page holds ranks 5 and 6: past four they show their number, the other rows stay hidden.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragNext();
                Assert.Equal(1u, server.Read(GameMsgType.MSG_C2S_TShow_GetRankList).GetUInt());
                Reply(tab, 1, 6, 2, Row(5, 71), Row(6, 81));
                page = tab.transform.Find("List/Grid/Page1");
                Assert.Equal("NO.05", Text(page, "Item0/RankText"));
                Assert.False(Shown(page, "Item0/Rank"));
                Assert.False(Shown(page, "Item2"));

                // A page already held is drawn from what was stored, without asking again.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragPrevious();
                Assert.False(Shown(tab, "List/Loading"));
                Assert.Equal("G4", Text(tab, "List/Grid/Page0/Item3/DanceGroupName"));
            }
        }

        // Room 7: group 901 with roles 11 and 12 against 902 with role 21.
        static void Battle()
        {
            Dictionary<uint, CatWalkBattlePlayerInfo> players = new Dictionary<uint, CatWalkBattlePlayerInfo>();
            players[11] = new CatWalkBattlePlayerInfo { m_isBoy = true, m_strName = "Ann" };
            players[12] = new CatWalkBattlePlayerInfo { m_strName = "Bo" };
            players[21] = new CatWalkBattlePlayerInfo { m_strName = "Cy" };
            CatWalkBattleData.InitCatWalkRuntimePK(7, 901, new List<uint> { 11, 12 }, 902, new List<uint> { 21 }, players);
            CatWalkBattleData.SetMyDanceGroupID(901);
        }

        [Fact]
        public void ShowCutSceneAndNameCardFollowTheBattle()
        {
            Battle();
            CatWalkPKUI_CutScene cut = Part<CatWalkPKUI_CutScene>("ui_catwalkpk", "PK/CutScene");
            cut.InitCutScene(CatWalkBattleData.GetCatWalkTeamIDs(true), CatWalkBattleData.GetCatWalkTeamIDs(false));
            Assert.Equal(new[] { true, true, false, true, false, false },
                new[] { "Left/Icon0", "Left/Icon1", "Left/Icon2", "Right/Icon0", "Right/Icon1", "Right/Icon2" }.Select(n => Shown(cut, n)));
            cut.SetCurRound(12);
            Assert.Equal(new[] { "t_huihe_01", "t_huihe_02" }, new[] { Sprite(cut, "Round1"), Sprite(cut, "Round2") });

            // The VS mark starts small and clear.
            TweenScale scale = cut.transform.Find("VS").GetComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = new Vector3(2, 2, 1);
            cut.transform.Find("VS").GetComponent<TweenAlpha>().from = 0;
            cut.ResetAni();
            Assert.Equal(Vector3.zero, scale.transform.localScale);
            Assert.Equal(0, cut.transform.Find("VS").GetComponent<UIPanel>().alpha);

            CatWalkPKUI_RuntimeNameCard card = Part<CatWalkPKUI_RuntimeNameCard>("ui_catwalkpk", "PK/LeftCard");
            Transform shown = card.transform.Find("Card");
            card.PerpareNameCard(11, true, "Ann");
            Assert.Equal(new Vector3(3, 0, 0), card.transform.Find("Card/Star").GetComponent<TweenPosition>().to);
            Assert.Equal(new Vector3(3600, 3600, 0), shown.localPosition);
            card.Play();
            Assert.Equal(Vector3.zero, shown.localPosition);
            Assert.True(card.transform.Find("Card/Star").GetComponent<ParticleSystem>().isPlaying);
            for (int i = 0; i < 18; i++)
            {
                EngineLoop.Step(0.2f);
            }
            Assert.Equal(new Vector3(3600, 3600, 0), shown.localPosition);
            Assert.False(card.transform.Find("Card/Star").GetComponent<ParticleSystem>().isPlaying);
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
            sceneRoot.SetActive(false);
            CatWalkScene scene = sceneRoot.AddComponent<CatWalkScene>();
            Camera main = new GameObject("main").AddComponent<Camera>();
            m_Objects.Add(main.gameObject);
            main.transform.position = new Vector3(0, 0, -10);
            Fields.Set(scene, "m_MainCamera", main);
            Fields.Set(scene, "m_dicPlayerBase", new Dictionary<byte, PlayerBase> { { 0, me } });

            CatWalkPKUI_FacialExControl emotes = Part<CatWalkPKUI_FacialExControl>("ui_catwalkpk", "Facial");
            Camera ui = emotes.transform.Find("Camera").GetComponent<Camera>();
            ui.orthographic = true;
            ui.orthographicSize = 1;
            Assert.Equal(new[] { "titai_bq_03", "Cheer" }, new[] { Sprite(emotes, "List/Emote3/Icon"), Text(emotes, "List/Emote3/Name") });
            Click(emotes, "List/Emote3");
            Click(emotes, "List/Emote3");
            Transform icon = emotes.transform.Find("11");
            Assert.Equal("titai_bq_03", icon.GetComponent<UISprite>().spriteName);
            // Over the dancer: one unit right at ten ahead is 1 / (10 tan 30°) of the UI's half height.
            Assert.Equal(1 / (10 * Math.Tan(Math.PI / 6)), icon.position.x, 3);
            Assert.Equal(4, emotes.transform.childCount);

            // The second emote waits for the first to fade, then plays on the same icon.
            EngineLoop.Step(1.05f);
            Assert.True(icon.gameObject.activeSelf);
            Assert.Equal(4, emotes.transform.childCount);
            EngineLoop.Step(1.05f);
            Assert.False(icon.gameObject.activeSelf);

            // A player with no dancer in the show gets no icon.
            CommonLogicData.MainPlayer = me.gameObject.AddComponent<PlayerBase>();
            CommonLogicData.MainPlayer.RoleAttr = new PlayerAttr { RoleID = 99 };
            emotes.ClickFacialEx(1);
            Assert.Null(emotes.transform.Find("99"));
            Assert.False(icon.gameObject.activeSelf);
        }

        static void Click(Component wnd, string path)
        {
            wnd.transform.Find(path).gameObject.SendMessage("OnClick");
        }
    }
}
