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
            Hand(tab, msg);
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

            // The VS mark starts small and clear, then grows in as it shows.
            TweenScale scale = cut.transform.Find("VS").GetComponent<TweenScale>();
            scale.from = Vector3.zero;
            scale.to = new Vector3(2, 2, 1);
            cut.transform.Find("VS").GetComponent<TweenAlpha>().from = 0;
            cut.ResetAni();
            Assert.Equal(Vector3.zero, scale.transform.localScale);
            Assert.Equal(0, cut.transform.Find("VS").GetComponent<UIPanel>().alpha);
            cut.PlayAni();
            EngineLoop.Step(0.5f);
            Assert.Equal(new Vector3(1, 1, 0.5f), scale.transform.localScale);
            Assert.Equal(0.5f, cut.transform.Find("VS").GetComponent<UIPanel>().alpha);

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

        static void Hand(NetMonoBehaviour target, GameMsgBase msg)
        {
            NetMsgObserver observer = (NetMsgObserver)typeof(NetMonoBehaviour)
                .GetProperty("NetObserver", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
            Assert.True(observer.ProcessMsg(msg));
        }

        static void Click(Component wnd, string path)
        {
            wnd.transform.Find(path).gameObject.SendMessage("OnClick");
        }

#if CATWALK_WINDOWS
        // The windows wait for MainLogic (BackToWorld, SwitchToCatWalkAmusement) to join the build.
        // The window as the program opens it, with its server messages handed to it as NetworkMgr does.
        static T Open<T>(UIFlag flag) where T : UIWnd
        {
            UIMgr.ShowUISync(flag);
            EngineLoop.Step(0.01f);
            FieldInfo windows = typeof(UIMgr).GetField("s_Windows", BindingFlags.NonPublic | BindingFlags.Static);
            return (T)((Dictionary<UIFlag, UIWnd>)windows.GetValue(null))[flag];
        }

        // The lobby as the enter reply leaves it: stages 100 s apart from 1000, now at 1050.
        static void Lobby(CatWalkTimeStage stage)
        {
            CatWalkData.ReleaseCatWalkData();
            CatWalkData.InitCatWalkInfo(new List<uint> { 1000, 1100, 1200, 1300, 1400, 1500 }, 1050, 3, 2, stage, false, 0, 0,
                "Spring Show", null, new List<byte> { 1, 4 }, 10, 20, 30, new Dictionary<byte, short>());
            MyDanceGroupData.m_MyPosition = (byte)TuanHuiPositionType.Tuanhuizhang;
            MyDanceGroupData.m_MyGroupInfo = new DanceGroupInfo { m_nResA = 50, m_nResB = 50, m_nResC = 50 };
        }

        [Fact]
        public void LobbySignsUpAndOpensItsTabs()
        {
            Lobby(CatWalkTimeStage.SigningUp);
            CatWalkRewardData.SetNoReceiveRewardCount(1);
            TipsBoxMgr.s_Boxes.Clear();
            using (Loopback server = new Loopback())
            {
                CatWalkMainUI_Control wnd = Open<CatWalkMainUI_Control>(UIFlag.ui_catwalkmain);
                Assert.Equal("Spring Show", Text(wnd, "Title"));
                Assert.Equal("3", Text(wnd, "Season"));
                Assert.Equal(new[] { "titai_1", "titai_4" }, wnd.transform.Find("Styles").GetComponentsInChildren<UISprite>().Select(x => x.spriteName));
                Assert.Equal("No rival yet", Text(wnd, "Enemy"));
                Assert.Equal("Sign up", Text(wnd, "Main/Label"));
                Assert.True(wnd.transform.Find("Main").GetComponent<UIImageButton>().isEnabled);
                Assert.True(wnd.transform.Find("Tabs/Reward/Point").gameObject.activeSelf);
                Assert.Equal("50", Text(wnd, "Time/Second"));

                // Enough of each resource: the yes box sends the sign-up, and the reply turns the button off.
                Click(wnd, "Main");
                Assert.Contains("Funds: [00FF00]50[-]/10", TipsBoxMgr.s_Boxes[0].m_strContent);
                TipsBoxMgr.Answer(true);
                server.Read(GameMsgType.MSG_C2S_TShow_SignUp);
                CatWalkData.IsAlreadySignUp = true;
                Hand(wnd, GameMsg_S2C_TShow_SignUpRes.CreateMsg());
                Assert.Equal("Signed up", Text(wnd, "Main/Label"));
                Assert.False(wnd.transform.Find("Main").GetComponent<UIImageButton>().isEnabled);

                // One tab at a time: the rank tab asks for its first page, the rule tab replaces it.
                Click(wnd, "Tabs/Rank");
                NetReadBuffer request = server.Read(GameMsgType.MSG_C2S_TShow_GetRankList);
                Assert.Equal(new uint[] { 0, 4 }, new[] { request.GetUInt(), request.GetUInt() });
                Click(wnd, "Tabs/Rule");
                Assert.False(wnd.transform.Find("Rank").gameObject.activeSelf);
                Assert.StartsWith("Dance group leaders sign", Text(wnd, "Rule/Text"));
                Click(wnd, "Tabs/Rule");
                Assert.False(wnd.transform.Find("Rule").gameObject.activeSelf);

                // A finished fight marks the schedule until it is opened.
                Hand(wnd, GameMsg_S2C_TShow_NotifyFightEndResult.CreateMsg());
                Assert.True(wnd.transform.Find("Tabs/Schedule/Point").gameObject.activeSelf);
                Click(wnd, "Tabs/Schedule");
                Assert.False(wnd.transform.Find("Tabs/Schedule/Point").gameObject.activeSelf);
                Assert.Equal(new DateTime(1970, 1, 1, 0, 18, 20).ToString("MM-dd HH:mm"), Text(wnd, "Schedule/Stage2"));

                // Rewards: the tab asks for them and lists the last period's; one is received by its key.
                Click(wnd, "Tabs/Reward");
                Assert.False(wnd.transform.Find("Tabs/Reward/Point").gameObject.activeSelf);
                server.Read(GameMsgType.MSG_C2S_TShow_RequestPeriodReward);
                EngineLoop.Step(0.01f);
                GameMsg_S2C_TShow_RequestPeriodRewardRes rewards = (GameMsg_S2C_TShow_RequestPeriodRewardRes)GameMsg_S2C_TShow_RequestPeriodRewardRes.CreateMsg();
                Assert.True(rewards.doDecode(Wire.Read(Wire.Body((ushort)1, "log-7", (byte)0, 3, 0, (ushort)0, 100, 0, (ushort)0))));
                CatWalkRewardData.SetPeriodRewardList(rewards.m_listLastRewards, rewards.m_listCurrRewards);
                Hand(wnd.transform.Find("Reward").GetComponent<CatWalkMainUI_Reward>(), rewards);
                Assert.Equal("Group rank 3 or better", Text(wnd, "Reward/Reward0"));
                Assert.False(wnd.transform.Find("Reward/Reward1").gameObject.activeSelf);
                Click(wnd, "Reward/Get");
                Assert.Equal("log-7", server.Read(GameMsgType.MSG_C2S_TShow_GetReward).GetPerfixString());
            }
        }

        [Fact]
        public void LobbyButtonFollowsTheStageAndThePost()
        {
            Lobby(CatWalkTimeStage.SigningUp);
            MyDanceGroupData.m_MyGroupInfo.m_nResB = 20;
            CatWalkMainUI_Control wnd = Open<CatWalkMainUI_Control>(UIFlag.ui_catwalkmain);
            // Holding just what sign-up takes is not enough: an OK box, nothing to send.
            Click(wnd, "Main");
            Assert.False(TipsBoxMgr.s_Boxes[0].m_bYesNo);
            Assert.Contains("Fame: [FF0000]20[-]/20", TipsBoxMgr.s_Boxes[0].m_strContent);
            UIMgr.HideUI(UIFlag.ui_catwalkmain);

            MyDanceGroupData.m_MyPosition = 0;
            UIMgr.ShowUISync(UIFlag.ui_catwalkmain);
            Assert.False(wnd.transform.Find("Main").GetComponent<UIImageButton>().isEnabled);
            UIMgr.HideUI(UIFlag.ui_catwalkmain);

            // Matching asks for the rival on show; the answer replaces the label with the bare name.
            Lobby(CatWalkTimeStage.Matching);
            using (Loopback server = new Loopback())
            {
                UIMgr.ShowUISync(UIFlag.ui_catwalkmain);
                server.Read(GameMsgType.MSG_C2S_TShow_RequestEnemyName);
                Assert.Equal("No rival was found for your group", Text(wnd, "Enemy"));
                Assert.Equal("Matching", Text(wnd, "Main/Label"));
                Assert.False(wnd.transform.Find("Main").GetComponent<UIImageButton>().isEnabled);
                CatWalkData.StrEnemyName = "Moons";
                Hand(wnd, GameMsg_S2C_TShow_RequestEnemyName.CreateMsg());
                Assert.Equal("Moons", Text(wnd, "Enemy"));
            }
        }

        [Fact]
        public void ShowWindowFollowsTheRounds()
        {
            Battle();
            CatWalkBattleData.SetWinGroupID(902);
            CatWalkBattleData.SetCatWalkGroupScore(901, 0);
            CatWalkBattleData.SetCatWalkGroupScore(902, 0);
            CatWalkBattleData.GetCatWalkPlayerInfo(11).m_nTotalScore = 120.5f;
            CatWalkBattleData.GetCatWalkPlayerInfo(12).m_nTotalScore = 30;
            CatWalkBattleData.GetCatWalkPlayerInfo(21).m_nTotalScore = 80;
            CatWalkPKUI_Control wnd = Open<CatWalkPKUI_Control>(UIFlag.ui_catwalkpk);
            Assert.False(wnd.transform.Find("Facial").gameObject.activeSelf);
            Assert.False(wnd.transform.Find("PK/CutScene/Left/Icon2").gameObject.activeSelf);

            // Each dancer's total joins the team's, cut to whole points first; a team without a dancer stays blank.
            Messenger<int>.Broadcast("CATWALK_PK_PLAYER_CHANGE", 0);
            Assert.Equal(new[] { "Ann", "120", "120", "Cy", "80" }, new[] { "Left/Name", "Left/Score", "Left/Team", "Right/Name", "Right/Team" }.Select(p => Text(wnd, "PK/Score/" + p)));
            Messenger<int>.Broadcast("CATWALK_PK_PLAYER_CHANGE", 1);
            Assert.Equal(new[] { "Bo", "150", "", "80" }, new[] { "Left/Name", "Left/Team", "Right/Name", "Right/Team" }.Select(p => Text(wnd, "PK/Score/" + p)));
            Messenger.Broadcast("CATWALK_PK_BEGINPOSE_TIME");
            Assert.Equal(Vector3.zero, wnd.transform.Find("PK/LeftCard/Card").localPosition);
            Assert.Equal(new Vector3(3600, 3600, 0), wnd.transform.Find("PK/RightCard/Card").localPosition);

            // The round switch hides the scores for two seconds, then tells the scene it is over.
            bool ended = false;
            Callback onEnd = () => ended = true;
            Messenger.AddListener("CATWALK_ROUNDSWITCH_END", onEnd);
            Messenger.Broadcast("CATWALK_ROUNDSWITCH_BEGIN");
            EngineLoop.Step(0.01f);
            Assert.False(wnd.transform.Find("PK/Score").gameObject.activeSelf);
            EngineLoop.Step(2.0f);
            EngineLoop.Step(0.01f);
            Messenger.RemoveListener("CATWALK_ROUNDSWITCH_END", onEnd);
            Assert.True(ended);
            Assert.True(wnd.transform.Find("PK/Score").gameObject.activeSelf);

            Messenger.Broadcast("CATWALK_PK_RESULT");
            Assert.True(wnd.transform.Find("Result/Lose").gameObject.activeSelf);
            Click(wnd, "FacialBtn");
            Assert.True(wnd.transform.Find("Facial").gameObject.activeSelf);

            // Leaving closes the window; its listeners go with it.
            Click(wnd, "Result/Leave");
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_catwalkpk));
            Assert.Null(CatWalkBattleData.GetCatWalkTeamIDs(true));
            Messenger<int>.Broadcast("CATWALK_PK_PLAYER_CHANGE", 0);
            Assert.Equal("Bo", Text(wnd, "PK/Score/Left/Name"));
        }
#endif
    }
}
