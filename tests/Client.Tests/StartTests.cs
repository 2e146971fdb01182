/*
 * Drives the booted client end to end through UI taps against a GameServer listening on loopback.
 * The constructor starts the server, boots the program and records which boot root objects are new
 * by comparing the engine's object list before and after Boot. It then points ServerSetting at the
 * server's real port. Each test first waits with Steps.Frames until the world UI shows, then taps
 * hierarchy paths, so the names in those paths must match the loaded prefabs. Dispose runs one
 * more frame, destroys everything the boot and the tests made, and stops the server, waiting until
 * the client sees the disconnect so the next test starts from a clean state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using Server;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // The program as the start boots it, against the server stand-in on a free port.
    public sealed class StartTests : IDisposable
    {
        /// <summary>
        /// Started on port 0 in the constructor; its Port is read afterwards for the client's
        /// setting and for the second player's socket.
        /// </summary>
        GameServer m_Server = new GameServer();
        /// <summary>
        /// Root objects made by Program.Boot; Dispose adds the player, scene and common UI so that
        /// all of them are destroyed together.
        /// </summary>
        List<GameObject> m_Boot;

        public StartTests()
        {
            m_Server.Start(0);
            // The snapshot is taken before booting so the Except below keeps only objects the boot
            // made, not ones that earlier tests left alive.
            List<GameObject> before = Objects();
            Program.Boot();
            string[] boot = { "MainLogic", "ThirdLoginControl", "DownLoadControl", "GameExitControl(Clone)", "DownLoadTipsBoxControl(Clone)" };
            // parent == null keeps only roots; destroying a root also takes its children, so the
            // whole boot hierarchy goes at teardown.
            m_Boot = Objects().Except(before).Where(o => o.transform.parent == null && boot.Contains(o.name)).ToList();
            // Points the client at whatever port the server actually bound.
            ServerSetting.ServerPort = m_Server.Port;
        }

        public void Dispose()
        {
            // Runs the loop for one 0.02 s step before teardown begins.
            EngineLoop.Run(0.02f, 1);
            // The exit box's Yes sets Quit, so it is cleared here to keep one test's quit from
            // carrying into the next.
            EngineLoop.Quit = false;
            m_Boot.Add(GameObject.Find("MainPlayer"));
            // Null when no scene is current.
            m_Boot.Add(CSceneBehaviour.Current != null ? CSceneBehaviour.Current.gameObject : null);
            m_Boot.Add(GameObject.Find("CommonUI(Clone)"));
            // These static caches outlive the destroyed objects, so they are cleared here for the
            // next test.
            MyDanceGroupData.ClearDanceGroupCache();
            CatWalkData.ReleaseCatWalkData();
            foreach (GameObject made in m_Boot)
            {
                UnityEngine.Object.Destroy(made);
            }
            // Stops only a server whose Port is nonzero, then waits on the loopback for
            // MSG_SYSTEM_Disconnect so the client has seen the socket close before the next test.
            if (m_Server.Port != 0)
            {
                m_Server.Stop();
                Loopback.Until(GameMsgType.MSG_SYSTEM_Disconnect);
            }
        }

        static List<GameObject> Objects()
        {
            // Reads GameObject's private static s_Objects by reflection and copies it into a new
            // list, so the snapshot stays fixed as objects are created later.
            return new List<GameObject>((List<GameObject>)typeof(GameObject).GetField("s_Objects", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        }

        static void Tap(string path)
        {
            // GameObject.Find returns null for a missing or inactive path, so a wrong path fails
            // here with a null reference.
            GameObject.Find(path).SendMessage("OnClick");
        }

        // The boot's own exit box: other tests may leave theirs behind.
        string Box()
        {
            // Returns the tips text only while it is active in the hierarchy, otherwise null, so a
            // test can wait for a given text and then assert that the box closed.
            Transform tips = m_Boot.Find(o => o.name == "GameExitControl(Clone)").transform.Find("Box/Tips");
            return tips != null && tips.gameObject.activeInHierarchy ? tips.GetComponent<UILabel>().text : null;
        }

        void TapBox(string path)
        {
            // Taps within the boot's own exit box, found through m_Boot for the same reason as
            // Box.
            m_Boot.Find(o => o.name == "GameExitControl(Clone)").transform.Find(path).gameObject.SendMessage("OnClick");
        }

        [Fact]
        public void TheStartLogsInEntersTheHubOpensWelfareAndQuitsFromTheExitBox()
        {
            // Login and the world scene take several frames, so this waits until ui_world is
            // showing.
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Assert.Equal("tester", CommonLogicData.MainPlayer.RoleAttr.RoleName);
            Assert.Equal("Line 1", GameObject.Find("ui_world/Line").GetComponent<UILabel>().text);

            Tap("ui_world/Welfare");
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_welfare));

            // While HasFirstReCharge is false, the Recharge tap logs this missing-prefab error;
            // after it is set to true, the same tap goes on to the charge flow and sets
            // ChargeData.InitRewardRuleFlag.
            Assert.Contains("Error: UIMgr, no prefab UI/ui_firstrecharge", Steps.Logged(() => Tap("ui_world/Recharge")));
            CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge = true;
            Tap("ui_world/Recharge");
            Steps.Frames(() => ChargeData.InitRewardRuleFlag);

            // Escape opens the exit box with the leave text; its Yes must set EngineLoop.Quit.
            Input.PressKey(KeyCode.Escape);
            Steps.Frames(() => Box() == "Leave the game?");
            TapBox("Box/YesNoBtns/Yes");
            Assert.True(EngineLoop.Quit);
        }

        [Fact]
        public void ARefusedLoginShowsItsErrorAndALostServerTheDisconnectBox()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            // Hands the login control a message string directly, as its callback receives one,
            // which leads to the refusal box.
            GameObject.Find("ThirdLoginControl").SendMessage("OnMessageAsia", "10002&@&&@&token");
            Steps.Frames(() => Box() == "The server refused this account: sign in with another.");
            // Sure closes the one-button box, so Box then returns null.
            TapBox("Box/YesBtns/Sure");
            Assert.Null(Box());

            // Stopping the server drops the client's connection, which raises the lost-connection
            // box.
            m_Server.Stop();
            Steps.Frames(() => Box() == "The connection to the server was lost.");
            // A fresh GameServer takes the stopped one's place and is never started; Dispose calls
            // Stop only when Port is nonzero.
            m_Server = new GameServer();
        }

        [Fact]
        public void TheDanceGroupHallLeadsToTheFairyLandWhoseLevelAndLobbyMakeARoom()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Tap("ui_world/DanceGroupHall");
            Tap("ui_dancegrouphall/Fairy");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_dancegroup_fairy));
            Tap("ui_dancegroup_fairy/Main/Chat");
            Assert.Contains(ChatUI_Ctrl.Singletion.GetComponentsInChildren<ChatUI_ContentItem>(), row => row.CurChatInfo != null && row.CurChatInfo.ShowTxt == "You are in the dance group tester's group.");

            Tap("fairyland/Level1");
            // The target reads 20000 once level 1's data has come back from the server.
            Steps.Frames(() => GameObject.Find("ui_dancegroup_fairy/Stage/Target").GetComponent<UILabel>().text == "20000");
            Tap("ui_dancegroup_fairy/Stage/Start");
            Tap("ui_dancegroup_fairy/Lobby/Create");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_room));
            Assert.True(RoomData.IsFairyDance());

            // Closes all UI and the room so no room state is left for the next test.
            UIMgr.DestoryAllUI();
            RoomData.DestroyRoom();
        }

        [Fact]
        public void TheLobbysHallCreatesARoomThatTheClientEntersWhoseBagLevelsUpAClothsEffect()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Tap("ui_world/Lobby");
            Tap("ui_lobby/AmusementHall");
            // The page label reads 1/1 once the hall's room list has arrived.
            Steps.Frames(() => GameObject.Find("ui_amusementhall/Bottom/Page").GetComponent<UILabel>().text == "1/1");
            Tap("ui_amusementhall/Bottom/Create");
            Tap("ui_amusementhall/Create/Dock/Types/Panel/Grid/Type(Clone)");
            GameObject.Find("ui_amusementhall/Create/Dock/Name").GetComponent<UIInput>().text = "Tea party";
            Tap("ui_amusementhall/Create/Confirm");

            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_amusementroom));
            Assert.Equal("Tea party", GameObject.Find("ui_amusementroom/Top/Info/RoomName").GetComponent<UILabel>().text);
            Assert.Equal("amusement_garden", CSceneBehaviour.Current.name);
            Assert.NotNull(CSceneBehaviour.Current.GetComponent<SceneBehaviourHandler>());
            Tap("ui_amusementroom/OffDevice/Bag");
            Assert.Equal("Pink Ribbon Dress", GameObject.Find("ui_itembag/Items/Cell(Clone)/Info/Name").GetComponent<UILabel>().text);
            Tap("ui_itembag/Items/Cell(Clone)");
            Tap("ui_itembag/Items/Cell(Clone)/LevelUp");
            Steps.Frames(() => GameObject.Find("ui_clotheffect/LevelUp/Panel/Money/Num").GetComponent<UILabel>().text == "500");
            // Clears the tips boxes left by earlier tests so the TipsBox/Box/Yes tap below reaches
            // the box this level-up opens.
            TipsBoxMgr.s_Boxes.Clear();
            Tap("ui_clotheffect/LevelUp/Panel/LevelUp");
            Tap("TipsBox/Box/Yes");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_clotheffectsuc));
            // After the level-up, the cloth of type 10001 carries effect 102 and the bag no longer
            // holds an item of type 20001.
            Assert.Equal(102u, ((CEquipItem)CommonLogicData.MainPlayer.RoleItem.GetItemByType(10001)).m_EffectId);
            Assert.Null(CommonLogicData.MainPlayer.RoleItem.GetItemByType(20001));
            UIMgr.DestoryAllUI();
            AmusementData.DestroyRoom();
        }

        [Fact]
        public void ASecondPlayersInviteWaitsInTheMessageBoxWhoseEntryLeadsIntoTheRoom()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            // A second raw TCP client plays another player: it logs in, creates an amusement room
            // and invites the main player by ID, with bodies built by Wire.Body.
            using (TcpClient second = new TcpClient("127.0.0.1", m_Server.Port))
            {
                Loopback.Write(second.GetStream(), GameMsgType.MSG_ACCOUNT_Login, Wire.Body((byte)0, (byte)0, (byte)0, "20002", string.Empty, "second"));
                Loopback.Write(second.GetStream(), GameMsgType.MSG_C2S_CreateAmuseRoom, Wire.Body((byte)1, (byte)0, "Tea party", string.Empty));
                Loopback.Write(second.GetStream(), GameMsgType.MSG_C2S_InviteAmusementPlayer, Wire.Body((ushort)1, CommonLogicData.MainPlayerID));
                // The MsgBox label counts pending messages, so 1 means the invite has arrived.
                Steps.Frames(() => GameObject.Find("ui_world/MsgBoxDock/MsgBox").GetComponent<UILabel>().text == "1");
                Tap("ui_world/MsgBoxDock/MsgBox");
                Assert.Equal("second", GameObject.Find("ui_world/MsgBoxDock/MsgBox/0").GetComponent<UILabel>().text);
                Tap("ui_world/MsgBoxDock/MsgBox/0");
                // The room label shows room 1, padded to three digits, followed by its name.
                Assert.Equal("001Tea party", GameObject.Find("ui_amusementinvite/Box/Room").GetComponent<UILabel>().text);
                Tap("ui_amusementinvite/Box/Yes");
                Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_amusementroom));
                Assert.Equal("1/4", GameObject.Find("ui_amusementroom/Top/Info/GuestCount").GetComponent<UILabel>().text);
            }
            UIMgr.DestoryAllUI();
            AmusementData.DestroyRoom();
        }

        [Fact]
        public void TheDanceGroupBuildingLeadsToTheCatwalkLobbyUnderATitleNamingTheGroup()
        {
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_world));
            Tap("ui_world/DanceGroupHall");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_dancegrouphall));
            Tap("ui_dancegrouphall/CatWalk");
            Steps.Frames(() => UIMgr.IsUIShowing(UIFlag.ui_catwalkmain));
            // The catwalk entry shows the group's name in the main player's title.
            Assert.Equal("tester's group", ((NewPlayer)CommonLogicData.MainPlayer).RoleTitle.GameObject.transform.Find("DanceGroup/Name").GetComponent<UILabel>().text);
        }
    }
}
