using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Network;
using Server;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // The program as the start boots it, against the server stand-in on a free port.
    public sealed class StartTests : IDisposable
    {
        GameServer m_Server = new GameServer();
        List<GameObject> m_Boot;

        public StartTests()
        {
            m_Server.Start(0);
            List<GameObject> before = Objects();
            Program.Boot();
            string[] boot = { "MainLogic", "ThirdLoginControl", "DownLoadControl", "GameExitControl(Clone)", "DownLoadTipsBoxControl(Clone)" };
            m_Boot = Objects().Except(before).Where(o => o.transform.parent == null && boot.Contains(o.name)).ToList();
            ServerSetting.ServerPort = m_Server.Port;
        }

        public void Dispose()
        {
            EngineLoop.Run(0.02f, 1);
            EngineLoop.Quit = false;
            m_Boot.Add(GameObject.Find("MainPlayer"));
            m_Boot.Add(CSceneBehaviour.Current != null ? CSceneBehaviour.Current.gameObject : null);
            m_Boot.Add(GameObject.Find("CommonUI(Clone)"));
            MyDanceGroupData.ClearDanceGroupCache();
            CatWalkData.ReleaseCatWalkData();
            foreach (GameObject made in m_Boot)
            {
                UnityEngine.Object.Destroy(made);
            }
            if (m_Server.Port != 0)
            {
                m_Server.Stop();
                Loopback.Until(GameMsgType.MSG_SYSTEM_Disconnect);
            }
        }

        static List<GameObject> Objects()
        {
            return new List<GameObject>((List<GameObject>)typeof(GameObject).GetField("s_Objects", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        }

        static void Tap(string path)
        {
            GameObject.Find(path).SendMessage("OnClick");
        }

        // The boot's own exit box: other tests may leave theirs behind.
        string Box()
        {
            Transform tips = m_Boot.Find(o => o.name == "GameExitControl(Clone)").transform.Find("Box/Tips");
            return tips != null && tips.gameObject.activeInHierarchy ? tips.GetComponent<UILabel>().text : null;
        }

        void TapBox(string path)
        {
            m_Boot.Find(o => o.name == "GameExitControl(Clone)").transform.Find(path).gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void TheStartLogsInEntersTheHubOpensWelfareAndQuitsFromTheExitBox()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Assert.Equal("tester", CommonLogicData.MainPlayer.RoleAttr.RoleName);
            Assert.Equal("Line 1", GameObject.Find("ui_world/Line").GetComponent<UILabel>().text);

            Tap("ui_world/Welfare");
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_welfare));

            Tap("ui_world/Recharge");
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_firstrecharge));
            CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge = true;
            Tap("ui_world/Recharge");
            Steps.Frames(() => ChargeData.InitRewardRuleFlag);

            Input.PressKey(KeyCode.Escape);
            Steps.Frames(() => Box() == "Leave the game?");
            TapBox("Box/YesNoBtns/Yes");
            Assert.True(EngineLoop.Quit);
        }

        [Fact]
        public void ARefusedLoginShowsItsErrorAndALostServerTheDisconnectBox()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            GameObject.Find("ThirdLoginControl").SendMessage("OnMessageAsia", "10002&@&&@&token");
            Steps.Frames(() => Box() == "The server refused this account: sign in with another.");
            TapBox("Box/YesBtns/Sure");
            Assert.Null(Box());

            m_Server.Stop();
            Steps.Frames(() => Box() == "The connection to the server was lost.");
            m_Server = new GameServer();
        }

        [Fact]
        public void TheDanceGroupBuildingLeadsToTheCatwalkLobbyUnderATitleNamingTheGroup()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Tap("ui_world/DanceGroupHall");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_dancegrouphall));
            Tap("ui_dancegrouphall/CatWalk");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_catwalkmain));
            Assert.Equal("tester's group", ((NewPlayer)CommonLogicData.MainPlayer).RoleTitle.GameObject.transform.Find("DanceGroup/Name").GetComponent<UILabel>().text);
        }
    }
}
