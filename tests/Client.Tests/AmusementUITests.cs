/*
 * Drives the amusement room, invite and device-invite windows through their scene objects. Each
 * test sets the static room data, shows a window through UIMgr, presses buttons by sending OnClick
 * to paths under the window, and checks labels, active flags and the messages read back from the
 * Loopback. Server replies are built with Wire.Decode and handed to the window with Wire.Deliver,
 * after the test has applied them to AmusementData itself. EnterRoom must run before ShowRoom, and
 * Leave undoes the windows, the main player and the item use state, since all of it is static and
 * outlives a test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Invitee;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class AmusementUITests
    {
        /// <summary>
        /// The window the last lookup found; Go, Text and Click resolve their paths under it, so
        /// they only work after ShowRoom or an assignment to m_Wnd.
        /// </summary>
        GameObject m_Wnd;

        // The room as the server described it on entering: room 7 "Fun", the local player 11 (a
        // boy, the host) and guest 12 (a girl), eight places.
        static void EnterRoom()
        {
            // Cleared so that LastTip only sees tips raised during this test.
            TipsBoxMgr.s_Boxes.Clear();
            AmusementData.m_RoomId = 7;
            AmusementData.m_RoomName = "Fun";
            AmusementData.m_RoomPwd = string.Empty;
            AmusementData.m_HasPwd = false;
            AmusementData.m_IsHost = true;
            AmusementData.m_RoomCapacity = 8;
            AmusementData.m_MeItemIndex = 0;
            AmusementData.m_MeInfo = new AmusementPlayer { m_RoleId = 11, m_RoleName = "Me", m_RoleSex = (byte)Sex_Type.Male };
            // The first entry is the same m_MeInfo object, so the two entries give the "2/8" count
            // the room test expects with a capacity of 8.
            AmusementData.m_GuestList = new List<AmusementPlayer> { AmusementData.m_MeInfo, new AmusementPlayer { m_RoleId = 12, m_RoleName = "Ann", m_RoleSex = (byte)Sex_Type.Female } };
            PlayerBase me = new GameObject("Me").AddComponent<PlayerBase>();
            // CurLineName is what the room shows under Top/Line, and RoleID 11 matches m_MeInfo so
            // the window treats this player as the local guest.
            me.RoleAttr = new PlayerAttr { RoleID = 11, IsBoy = true, CurLineName = "Line 1" };
            CommonLogicData.MainPlayer = me;
        }

        static void Leave()
        {
            UIMgr.DestoryAllUI();
            Object.Destroy(CommonLogicData.MainPlayer.gameObject);
            CommonLogicData.MainPlayer = null;
            // The device test records guest 12 on an item; removing it here keeps that record from
            // reaching later tests.
            AmusementData.RemoveItemUseState(12);
        }

        AmusementUI_Control ShowRoom()
        {
            UIMgr.ShowUISync(UIFlag.ui_amusementroom, false);
            // One 0.1 s step of the engine loop runs before the window is looked up by its type
            // and name, so its per-frame code has had a frame.
            EngineLoop.Step(0.1f);
            m_Wnd = Shown(typeof(AmusementUI_Control), "ui_amusementroom");
            return m_Wnd.GetComponent<AmusementUI_Control>();
        }

        static GameObject Shown(System.Type wndType, string name)
        {
            // Gives the first component of the type whose object has the name, or null when there
            // is none; ShowRoom then throws at GetComponent.
            foreach (Component wnd in Object.FindObjectsOfType(wndType))
            {
                if (wnd.gameObject.name == name)
                {
                    return wnd.gameObject;
                }
            }
            return null;
        }

        GameObject Go(string path)
        {
            // Transform.Find gives null on a missing segment, so a wrong path throws a
            // NullReferenceException here rather than failing an assert.
            return m_Wnd.transform.Find(path).gameObject;
        }

        string Text(string path)
        {
            return Go(path).GetComponent<UILabel>().text;
        }

        void Click(string path)
        {
            // Clicks are simulated by sending OnClick straight to the object; any UIButtonMessage
            // on it forwards its function only while it is enabled.
            Go(path).SendMessage("OnClick");
        }

        static string LastTip()
        {
            // The newest tip box's content; with no tip since EnterRoom cleared the list this
            // throws ArgumentOutOfRangeException.
            return TipsBoxMgr.s_Boxes[TipsBoxMgr.s_Boxes.Count - 1].m_strContent;
        }

        [Fact]
        public void RoomWindowShowsTheRoomSwitchesViewsPosesChangesInfoAndLeaves()
        {
            // The Loopback is disposed at the end of the block, even when an assert fails.
            using (Loopback server = new Loopback())
            {
                EnterRoom();
                AmusementUI_Control wnd = ShowRoom();
                // Room id 7 is padded to three digits as "007"; the count is the guest list size
                // over m_RoomCapacity, 2 over 8.
                Assert.Equal("007", Text("Top/Info/RoomID"));
                Assert.Equal("Fun", Text("Top/Info/RoomName"));
                Assert.Equal("2/8", Text("Top/Info/GuestCount"));
                Assert.Equal("Line 1", Text("Top/Line"));
                Assert.False(Go("RoomInfo").activeSelf);
                Go("OnCatWalk").SetActive(true);
                CatWalkData.RefreshCurrentTime(CatWalkTimeStage.None, 940, 1000);
                wnd.GetComponentsInChildren<CatWalkAmuseUI_TimeCountDown>()[0].InitTimeCountDown();
                // The second call moves the later time from 1000 to 970; 970 - 940 = 30 is what
                // the label must read after the next step.
                CatWalkData.RefreshCurrentTime(CatWalkTimeStage.None, 940, 970);
                EngineLoop.Step(0.1f);
                Assert.Equal("30", Text("OnCatWalk/CountDown/Time"));
                // The cat walk data is released and the panel hidden so the rest of the test
                // starts without a countdown.
                CatWalkData.ReleaseCatWalkData();
                Go("OnCatWalk").SetActive(false);

                // The device and room views swap the OnDevice and OffDevice active flags in both
                // directions.
                AmusementMgr.ChangeToDeviceUI(BehaviourUIType.OnDeviceUI);
                Assert.True(Go("OnDevice").activeSelf);
                Assert.False(Go("OffDevice").activeSelf);
                AmusementMgr.ChangeToRoomUI();
                Assert.False(Go("OnDevice").activeSelf);
                Assert.True(Go("OffDevice").activeSelf);
                FriendData.m_FriendList.Add(new FriendInfo { m_nRoleID = 12 });
                // Friend 12 is already a guest in the room, so only 13 is left as an invite
                // candidate.
                FriendData.m_FriendList.Add(new FriendInfo { m_nRoleID = 13 });
                Click("OffDevice/Invite");
                Assert.Equal(new[] { 13u }, Go("Invite").GetComponent<AmusementUI_Invite>().m_Candidates.Select(c => c.m_RoleId));
                // FriendData is static, so the two friends are cleared before they reach other
                // tests.
                FriendData.ClearFriendCache();

                Click("OffDevice/Action");
                // Two presses send two Pose requests; the loop reads them in order, expecting pose
                // id 1 and then 2 after the action type byte.
                Click("OffDevice/Action");
                foreach (byte poseID in new byte[] { 1, 2 })
                {
                    NetReadBuffer pose = server.Read(GameMsgType.MSG_C2S_DoAmusementAction);
                    Assert.Equal((byte)AmusementActionType.Pose, pose.GetByte());
                    Assert.Equal(poseID, pose.GetByte());
                }
                AmusementMgr.RequestStopPose();
                Assert.Equal((byte)AmusementActionType.StopPose, server.Read(GameMsgType.MSG_C2S_DoAmusementAction).GetByte());
                // The joystick stops the pose while the room is shown, and not while it is hidden.
                UIMgr.HideUI(UIFlag.ui_amusementroom);
                JoystickControl.Singletion.m_MoveCallBacks.ForEach(moved => moved());
                // wnd is taken again because ShowRoom looks the window up afresh, and the Deliver
                // calls below use it.
                wnd = ShowRoom();
                JoystickControl.Singletion.m_MoveCallBacks.ForEach(moved => moved());
                Assert.Equal((byte)AmusementActionType.StopPose, server.Read(GameMsgType.MSG_C2S_DoAmusementAction).GetByte());

                // The Password button opens the RoomInfo panel with its Name field filled in with
                // the current room name.
                Click("Top/Info/Password");
                Assert.True(Go("RoomInfo").activeSelf);
                Assert.Equal("Fun", Go("RoomInfo/Name").GetComponent<UIInput>().text);
                Go("RoomInfo/Name").GetComponent<UIInput>().text = "Party";
                Go("RoomInfo/Pwd").GetComponent<UIInput>().text = "abc1";
                Click("RoomInfo/Confirm");
                Assert.False(Go("RoomInfo").activeSelf);
                // The change request carries the new name and then the password, read back with
                // GetPerfixString in that order.
                NetReadBuffer change = server.Read(GameMsgType.MSG_C2S_ChangeAmusementRoomInfo);
                Assert.Equal("Party", change.GetPerfixString());
                Assert.Equal("abc1", change.GetPerfixString());

                // The main logic stores the reply in the room data before the window refreshes.
                GameMsg_S2C_ChangeAmusementRoomInfoSuc changed = Wire.Decode<GameMsg_S2C_ChangeAmusementRoomInfoSuc>("Party", "abc1", true);
                // A true m_HasPwd with "abc1" is what makes the Lock icon show once the reply is
                // delivered.
                AmusementData.ChangeAmusementRoomInfo(changed.m_NewName, changed.m_NewPwd, changed.m_HasPwd);
                Wire.Deliver(wnd, changed);
                Assert.Equal("Party", Text("Top/Info/RoomName"));
                Assert.True(Go("Top/Info/Lock").activeSelf);

                // Back asks for confirmation in a tip box with Yes and No; Yes closes the box and
                // sends the quit request with RoomQuitToOther.Unknown.
                Click("Top/Back");
                Assert.Equal(LastTip(), GameObject.Find("TipsBox/Box/Content").GetComponent<UILabel>().text);
                Assert.NotNull(GameObject.Find("TipsBox/Box/No"));
                GameObject.Find("TipsBox/Box/Yes").SendMessage("OnClick");
                Assert.Null(GameObject.Find("TipsBox/Box"));
                Assert.Equal((byte)RoomQuitToOther.Unknown, server.Read(GameMsgType.MSG_C2S_QuitAmusementRoom).GetByte());
                // Leave runs inside the using block so the main player is gone before the Loopback
                // is disposed.
                Leave();
            }
        }

        [Fact]
        public void InviteWindowShowsTheInviterAnswersOnceAndRefusesAtTimeOut()
        {
            using (Loopback server = new Loopback())
            {
                // m_IsVIP with m_VIPLevel 1 is expected to colour the inviter's name gold, (1,
                // 215/255, 0); level 0 below gives white.
                AmusementInviteData invite = new AmusementInviteData { m_RoomID = 7, m_RoomName = "Fun", m_RoleID = 12, m_RoleName = "Ann", m_IsVIP = true, m_VIPLevel = 1 };
                UIMgr.ShowUISync(UIFlag.ui_amusementinvite, invite);
                m_Wnd = Shown(typeof(AmusementInvite_Control), "ui_amusementinvite");
                // Room id and name are joined as "007Fun", and the countdown starts at 30 s, shown
                // as "00:30".
                Assert.Equal("007Fun", Text("Box/Room"));
                Assert.Equal("00:30", Text("Box/Time"));
                Assert.Equal(new Color(1f, 215 / 255f, 0f), Go("Box/RoleName").GetComponent<UILabel>().color);

                Click("Box/Yes");
                NetReadBuffer answer = server.Read(GameMsgType.MSG_C2S_AmusementInviteResponse);
                // Yes sends an accepting answer (true) followed by the room id 7, then the window
                // closes.
                Assert.True(answer.GetBool());
                Assert.Equal(7u, answer.GetUInt());
                Assert.False(UIMgr.IsUIShowing(UIFlag.ui_amusementinvite));

                // A VIP flag without a level, and 29.5 s of waiting: the countdown shows 0 and refuses.
                invite.m_VIPLevel = 0;
                UIMgr.ShowUISync(UIFlag.ui_amusementinvite, invite);
                Assert.Equal(Color.white, Go("Box/RoleName").GetComponent<UILabel>().color);
                EngineLoop.Step(29f);
                // 30 - 29 = 1 second left gives "00:01".
                Assert.Equal("00:01", Text("Box/Time"));
                EngineLoop.Step(0.5f);
                Assert.False(server.Read(GameMsgType.MSG_C2S_AmusementInviteResponse).GetBool());
                Assert.False(UIMgr.IsUIShowing(UIFlag.ui_amusementinvite));
                // No Leave here: this test never entered a room or set a main player, so only the
                // windows need clearing.
                UIMgr.DestoryAllUI();
            }
        }

        [Fact]
        public void ChineseRoomPasswordIsRejectedFailuresAreToldAndHostControlsFollowTheHost()
        {
            EnterRoom();
            AmusementUI_Control wnd = ShowRoom();
            Click("Top/Info/Password");
            // A password of Chinese characters breaks the letters-and-digits rule, so Confirm
            // keeps RoomInfo open and only raises a tip.
            Go("RoomInfo/Pwd").GetComponent<UIInput>().text = "密码";
            Click("RoomInfo/Confirm");
            Assert.True(Go("RoomInfo").activeSelf);
            Assert.Equal("The password can only hold letters and digits.", LastTip());

            // The failure reply carries the key "Amusement_RoomFull", which the window turns into
            // the tip text.
            Wire.Deliver(wnd, Wire.Decode<GameMsg_S2C_DoAmusementActionFail>("Amusement_RoomFull"));
            Assert.Equal("The room is full.", LastTip());

            GameMsg_S2C_ChangeAmusementRoomHostSuc host = Wire.Decode<GameMsg_S2C_ChangeAmusementRoomHostSuc>(11u, 12u, "pwd");
            // Host moves from 11, the local player, to 12; the room data is changed first, as the
            // main logic would, and this clears the local password.
            AmusementData.DismissOldHost(host.m_OldHostID);
            AmusementData.PromoteNewHost(host.m_NewHostID, host.m_RoomPwd);
            Wire.Deliver(wnd, host);
            Assert.False(AmusementData.m_IsHost);
            Assert.Equal(string.Empty, AmusementData.m_RoomPwd);
            Assert.False(Go("Top/Info/Password").activeSelf);
            // Once the player is no longer host, the room's Invite button is disabled along with
            // the hidden Password button.
            Assert.False(Go("OffDevice/Invite").GetComponent<UIImageButton>().isEnabled);

            // Ann is removed from the list first, so after guest 12 quits and 11 becomes host
            // again the count reads 1 of 8.
            AmusementData.m_GuestList.RemoveAt(1);
            Wire.Deliver(wnd, Wire.Decode<GameMsg_S2C_QuitAmusementPlayer>(12u, 11u, "pwd"));
            Assert.True(Go("Top/Info/Password").activeSelf);
            Assert.Equal("You are now the host of the room.", LastTip());
            Assert.Equal("1/8", Text("Top/Info/GuestCount"));
            Leave();
        }

        [Fact]
        public void DeviceInviteButtonFollowsTheItemsInviteTypeSexPartnerAndForbiddenFlag()
        {
            EnterRoom();
            GameObject scene = new GameObject("Scene");
            scene.AddComponent<CSceneBehaviour>();
            GameObject seat = new GameObject("Seat");
            seat.transform.parent = scene.transform;
            SceneItem item = seat.AddComponent<SceneItem>();
            // Fields.Set fills the item's fields: index 4, invite type Opposite, and a
            // SceneItemBehaviour on the same object.
            Fields.Set(item, "m_ItemIndex", 4);
            Fields.Set(item, "m_InviteType", (int)InviteType.Opposite);
            Fields.Set(item, "m_SceneBehaviour", seat.AddComponent<SceneItemBehaviour>());
            // The local player sits on item 4, the same index the calls below name.
            AmusementData.m_MeItemIndex = 4;
            ShowRoom();
            UIImageButton button = Go("OnDevice/Invite").GetComponent<UIImageButton>();

            // Item 4 with the flag false: the button is enabled, labelled for the opposite sex of
            // the boy player, and its PlayMakerFSM receives OnClick.
            AmusementMgr.ChangeDeviceInviteBtn(new List<int> { 4 }, false);
            Assert.True(button.isEnabled);
            Assert.Equal("Invite a girl", Text("OnDevice/Invite/Label"));
            Assert.Equal(new[] { "OnClick" }, Go("OnDevice/Invite").GetComponent<PlayMakerFSM>().m_SentEvents);

            // The flag only matters for the local player's item: index 3 leaves the button
            // enabled, while index 4 disables it and resets the label to "Invite".
            AmusementMgr.ChangeDeviceInviteBtn(new List<int> { 3 }, true);
            Assert.True(button.isEnabled);
            AmusementMgr.ChangeDeviceInviteBtn(new List<int> { 4 }, true);
            Assert.False(button.isEnabled);
            Assert.Equal("Invite", Text("OnDevice/Invite/Label"));

            // Re-enables the button before the same-sex case.
            AmusementMgr.ChangeDeviceInviteBtn(new List<int> { 4 }, false);
            // A device for the same sex lists the boys off a device.
            Fields.Set(item, "m_InviteType", (int)InviteType.Same);
            // Bob is the only guest who is a boy and is not the local player himself, so the
            // candidate list holds 13 alone.
            AmusementData.m_GuestList.Add(new AmusementPlayer { m_RoleId = 13, m_RoleName = "Bob", m_RoleSex = (byte)Sex_Type.Male });
            AmusementMgr.ChangeToDeviceUI(BehaviourUIType.OnDeviceUI);
            Click("OnDevice/Invite");
            Assert.Equal(new[] { 13u }, Go("Invite").GetComponent<AmusementUI_Invite>().m_Candidates.Select(c => c.m_RoleId));
            // Guest 12 is put on the local player's item 4; Leave removes this record again.
            AmusementData.RecordItemUseState(12, 4);
            Click("OnDevice/Arrow");
            Assert.False(button.isEnabled);
            // The scene is destroyed before Leave so no SceneItem outlives the test.
            Object.Destroy(scene);
            Leave();
        }

        [Fact]
        public void ActionRepliesDecodeTheParameterOfTheirType()
        {
            // The values follow the reply's field order: action type UseDevice, player 12, item
            // index 4, then further fields; the type byte decides that the param is an
            // AmusementActionParam_UseItem.
            GameMsg_S2C_DoAmusementActionSuc use = Wire.Decode<GameMsg_S2C_DoAmusementActionSuc>((byte)AmusementActionType.UseDevice, 12u, 4, (byte)1, 0, true, (ushort)0);
            AmusementActionParam_UseItem param = (AmusementActionParam_UseItem)use.m_Param;
            Assert.Equal(4, param.m_ItemIndex);
            Assert.True(param.m_bIsInviter);
            // CreateTimeEgg with no further values gives a null m_Param.
            Assert.Null(Wire.Decode<GameMsg_S2C_DoAmusementActionSuc>((byte)AmusementActionType.CreateTimeEgg).m_Param);
        }
    }
}
