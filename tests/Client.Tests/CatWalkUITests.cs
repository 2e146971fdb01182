using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Role;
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

        static string[] RankItem(string path)
        {
            List<string> lines = new List<string> { path + " : CatWalkMainUI_RankItem" };
            foreach (string label in new[] { "m_txtDanceGroupName", "m_txtTitleName", "m_txtTitleJob", "m_txtMemberCount", "m_txtTurnCount", "m_txtScore", "m_txtRank" })
            {
                lines.Add(path + "." + label + " = " + path + "/" + label + " : UILabel");
            }
            foreach (string sprite in new[] { "m_picRank", "m_picbgTop", "m_picbgBG", "m_picbgMember", "m_picbgRank" })
            {
                lines.Add(path + "." + sprite + " = " + path + "/" + sprite + " : UISprite");
            }
            lines.Add(path + ".m_strbgBGSelf = bg_self");
            lines.Add(path + ".m_strbgBGOther = bg_other");
            lines.Add(path + ".m_LeaderHeadIcon = " + path + "/Leader : HeadIconTexture");
            lines.Add(path + ".m_arrMemberHeadIcon = " + path + "/M0, " + path + "/M1 : HeadIconTexture");
            lines.Add(path + ".m_LoadingTexture = " + path + "/Loading");
            return lines.ToArray();
        }

        CatWalkMainUI_Rank RankTab()
        {
            List<string> lines = new List<string>
            {
                "CatWalkMainUI_Rank",
                "m_RankList = List : CatWalkMainUI_RankList",
                "m_nItemCount = 2",
                "m_tweenMyRank = MyRank : TweenPosition",
                "m_txtMyRank = MyRank/Label : UILabel",
                "List.m_Grid = List/Grid : UIOverlappedGrid",
                "List.m_LoadingObj = List/Loading",
                "List.m_Control = . : CatWalkMainUI_Rank",
                "List/Grid/Page : CatWalkMainUI_RankUnit",
                "List/Grid/Page.m_RankList = List",
                "List/Grid/Page.m_arrRankItem = List/Grid/Page/I0, List/Grid/Page/I1 : CatWalkMainUI_RankItem",
            };
            lines.AddRange(RankItem("List/Grid/Page/I0"));
            lines.AddRange(RankItem("List/Grid/Page/I1"));
            return View<CatWalkMainUI_Rank>(lines.ToArray());
        }

        // One rank row on the wire: rank, group, name, leader, leader name, boy, members, badge, wins, score, member heads.
        static object[] Row(uint rank, uint group, string name, params uint[] members)
        {
            List<object> row = new List<object> { rank, group, name, 5u, "Lead" + rank, (byte)1, 6u, (ushort)1, (byte)3, rank * 100, (ushort)members.Length };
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
            List<object> fields = new List<object> { page, total, myRank, (ushort)rows.Length };
            foreach (object[] row in rows)
            {
                fields.AddRange(row);
            }
            GameMsg_S2C_TShow_GetRankListRes msg = (GameMsg_S2C_TShow_GetRankListRes)GameMsg_S2C_TShow_GetRankListRes.CreateMsg();
            Assert.True(msg.doDecode(Wire.Read(Wire.Body(fields.ToArray()))));
            CatWalkRankData.SelfGroupRank = msg.m_nMyRank;
            CatWalkRankData.MaxRankCount = msg.m_nTotalCount;
            foreach (CatWalkRankGroupInfo info in msg.m_listGroupInfo)
            {
                CatWalkRankData.AttachRankInfo(info.m_nRank, info);
            }
            NetMsgObserver observer = (NetMsgObserver)typeof(NetMonoBehaviour)
                .GetProperty("NetObserver", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
            Assert.True(observer.ProcessMsg(msg));
        }

        static string Text(Component root, string path)
        {
            return root.transform.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void RankTabAsksForEachPageAndDrawsTheReply()
        {
            MyDanceGroupData.m_MyGroupId = 902;
            CatWalkMainUI_Rank tab = RankTab();
            using (Loopback server = new Loopback())
            {
                tab.InitRank();
                NetReadBuffer request = server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Assert.Equal(new uint[] { 0, 2, 6 }, new[] { request.GetUInt(), request.GetUInt(), request.GetUInt() });
                Assert.True(tab.transform.Find("List/Loading").gameObject.activeSelf);

                Reply(tab, 0, 3, 2, Row(1, 901, "Stars", 31, 32), Row(2, 902, "Moons", 41));
                Assert.Equal(2, tab.MaxPage);
                Assert.Equal("No.2", Text(tab, "MyRank/Label"));
                Assert.False(tab.transform.Find("List/Loading").gameObject.activeSelf);
                Transform page = tab.transform.Find("List/Grid/Page");
                Assert.Equal("Stars", Text(page, "I0/m_txtDanceGroupName"));
                Assert.Equal("100", Text(page, "I0/m_txtScore"));
                Assert.Equal("pf_diyi", page.Find("I0/m_picRank").GetComponent<UISprite>().spriteName);
                Assert.Equal("bg_other", page.Find("I0/m_picbgBG").GetComponent<UISprite>().spriteName);
                Assert.Equal("bg_self", page.Find("I1/m_picbgBG").GetComponent<UISprite>().spriteName);
                Assert.True(page.Find("I0/M1").gameObject.activeSelf);
                Assert.False(page.Find("I1/M1").gameObject.activeSelf);

                // The next page holds rank 3 only: it is asked for, and its second row stays hidden.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragNext();
                request = server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Assert.Equal(1u, request.GetUInt());
                Reply(tab, 1, 3, 2, Row(3, 903, "Suns", 51));
                Assert.Equal("Suns", Text(page, "I0/m_txtDanceGroupName"));
                Assert.Equal("pf_disan", page.Find("I0/m_picRank").GetComponent<UISprite>().spriteName);
                Assert.False(page.Find("I1").gameObject.activeSelf);
            }
        }

        [Fact]
        public void RankRowsPastFourShowTheirNumberAndPagesRoundUp()
        {
            CatWalkMainUI_Rank tab = RankTab();
            using (Loopback server = new Loopback())
            {
                tab.InitRank();
                server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Reply(tab, 0, 5, 0, Row(1, 901, "A", 1), Row(2, 902, "B", 2));
                Assert.Equal(3, tab.MaxPage);
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragNext();
                server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Reply(tab, 1, 5, 0, Row(3, 903, "C", 3), Row(4, 904, "D", 4));
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragNext();
                server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Reply(tab, 2, 5, 0, Row(5, 905, "E", 5));
                Transform page = tab.transform.Find("List/Grid/Page");
                Assert.Equal("NO.05", Text(page, "I0/m_txtRank"));
                Assert.False(page.Find("I0/m_picRank").gameObject.activeSelf);

                // A page already held is drawn from the cache: no request goes out.
                tab.transform.Find("List/Grid").GetComponent<UIOverlappedGrid>().DragPrevious();
                Assert.Equal("C", Text(page, "I0/m_txtDanceGroupName"));
                Assert.Equal("pf_disi", page.Find("I1/m_picRank").GetComponent<UISprite>().spriteName);
                Assert.False(tab.transform.Find("List/Loading").gameObject.activeSelf);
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
            CatWalkPKUI_CutScene cut = View<CatWalkPKUI_CutScene>("CatWalkPKUI_CutScene",
                "m_picRound1 = Round1 : UISprite", "m_picRound2 = Round2 : UISprite",
                "m_objLeftIcon = L0, L1, L2", "m_objRightIcon = R0, R1, R2",
                "m_arrLeftIcons = L0, L1, L2 : HeadIconTexture", "m_arrRightIcons = R0, R1, R2 : HeadIconTexture",
                "m_vsPanel = VS : UIPanel", "m_taVSobj = VS : TweenAlpha", "m_tsVSobj = VS : TweenScale",
                "m_tpLeftGrid = Left : TweenPosition", "m_tpRightGrid = Right : TweenPosition");
            cut.InitCutScene(CatWalkBattleData.GetCatWalkTeamIDs(true), CatWalkBattleData.GetCatWalkTeamIDs(false));
            Assert.Equal(new[] { true, true, false, true, false, false },
                new[] { "L0", "L1", "L2", "R0", "R1", "R2" }.Select(n => cut.transform.Find(n).gameObject.activeSelf));
            cut.SetCurRound(12);
            Assert.Equal("t_huihe_01", cut.transform.Find("Round1").GetComponent<UISprite>().spriteName);
            Assert.Equal("t_huihe_02", cut.transform.Find("Round2").GetComponent<UISprite>().spriteName);

            TweenScale scale = cut.transform.Find("VS").GetComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = new Vector3(2, 2, 1);
            cut.ResetAni();
            Assert.Equal(Vector3.zero, scale.transform.localScale);
            cut.PlayAni();
            EngineLoop.Step(0.5f);
            Assert.Equal(new Vector3(1, 1, 0.5f), scale.transform.localScale);

            CatWalkPKUI_RuntimeNameCard card = View<CatWalkPKUI_RuntimeNameCard>("CatWalkPKUI_RuntimeNameCard",
                "m_ObjEnable = Card", "m_HeadIcon = Card/Head : HeadIconTexture", "m_txtName = Card/Name : UILabel",
                "Card/Name.font = Font : UIFont", "m_psStar = Card/Star : ParticleSystem",
                "m_HeadIconScale = Card/Head : TweenScale", "m_txtNameScale = Card/Name : TweenScale",
                "m_psTweenPos = Card/Star : TweenPosition", "m_nDisableTime = 1");
            Transform shown = card.transform.Find("Card");
            card.PerpareNameCard(11, true, "Ann");
            Assert.Equal(new Vector3(3, 0, 0), card.transform.Find("Card/Star").GetComponent<TweenPosition>().to);
            Assert.Equal(new Vector3(3600, 3600, 0), shown.localPosition);
            card.Play();
            Assert.Equal(Vector3.zero, shown.localPosition);
            Assert.True(card.transform.Find("Card/Star").GetComponent<ParticleSystem>().isPlaying);
            for (int i = 0; i < 8; i++)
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

            CatWalkPKUI_FacialExControl emotes = View<CatWalkPKUI_FacialExControl>("CatWalkPKUI_FacialExControl",
                "m_prePicFacialEx = Template : UISprite", "Template : TweenAlpha",
                "m_UICamera = UICamera : Camera",
                "Smile : CatWalkPKUI_FacialExItem", "Smile.m_Control = . : CatWalkPKUI_FacialExControl", "Smile.m_nID = 3",
                "Smile.m_btnFacialEx = Smile : UIImageButton", "Smile.target = Smile/Icon : UISprite", "Smile.m_txtName = Smile/Name : UILabel");
            Camera ui = emotes.transform.Find("UICamera").GetComponent<Camera>();
            ui.orthographic = true;
            ui.orthographicSize = 1;
            Assert.Equal("titai_bq_03", emotes.transform.Find("Smile/Icon").GetComponent<UISprite>().spriteName);
            emotes.transform.Find("Smile").gameObject.SendMessage("OnClickBtn");
            emotes.transform.Find("Smile").gameObject.SendMessage("OnClickBtn");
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
    }
}
