/*
 * Boots the client the way its start does, with a MainLogic object, a ThirdLoginControl object and
 * stepped frames against a Loopback server, then checks what goes over the wire. One test reads
 * the login requests built from the sign-in replies, including a later reply from another channel.
 * The other test feeds server messages after login and checks that each handler updated its own
 * static data, and that running the loop on clears it again. Dispose destroys the objects and any
 * scene that was entered, then the server.
 */
using System;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Friend;
using PrideLor.Client.Logic.Lantern;
using PrideLor.Client.Logic.MsgBox;
using PrideLor.Client.Logic.Room;
using PrideLor.Client.Network;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    // The client as its start makes it: a boot object with MainLogic, one with ThirdLoginControl, and frames.
    public sealed class MainLogicTests : IDisposable
    {
        /// <summary>
        /// Created in the field initializer, so MainLogic exists before the constructor makes the
        /// server or the login object.
        /// </summary>
        MainLogic m_Main = new GameObject("MainLogic").AddComponent<MainLogic>();
        Loopback m_Server;
        ThirdLoginControl m_Login;

        public MainLogicTests()
        {
            // The server is accepted only after one frame has run with both boot objects present.
            m_Server = new Loopback(false);
            m_Login = new GameObject("UI_ThirdLogin").AddComponent<ThirdLoginControl>();
            EngineLoop.Step(0.02f);
            m_Server.Accept();
        }

        public void Dispose()
        {
            // Any world scene entered during a test is destroyed here too, before the server goes.
            UnityEngine.Object.Destroy(m_Login.gameObject);
            UnityEngine.Object.Destroy(m_Main.gameObject);
            // The world scene entered here goes too, with its pending return to the hub.
            if (CSceneBehaviour.Current != null)
            {
                UnityEngine.Object.Destroy(CSceneBehaviour.Current.gameObject);
            }
            m_Server.Dispose();
        }

        /// <summary>
        /// Waits frame by frame until the client has written something, then reads the next login
        /// request and checks its two leading bytes against the client's package type and charge
        /// version; the caller reads the rest.
        /// </summary>
        NetReadBuffer LoginRequest()
        {
            Steps.Frames(() => m_Server.Available > 0);
            NetReadBuffer login = m_Server.Read(GameMsgType.MSG_ACCOUNT_Login);
            Assert.Equal((byte)CommonValue.s_PackageType, login.GetByte());
            Assert.Equal((byte)CommonValue.ChargeVersion, login.GetByte());
            return login;
        }

        [Fact]
        public void TheSignInReplyBecomesTheLoginRequestOnceConnected()
        {
            NetReadBuffer login = LoginRequest();
            // Then come the channel byte, the account id, a 32-character string, the user name and
            // the MD5 hash of the password.
            Assert.Equal(72, login.GetByte());
            Assert.Equal("10001", login.GetPerfixString());
            Assert.Equal(32, login.GetPerfixString().Length);
            Assert.Equal("tester", login.GetPerfixString());
            Assert.Equal(XQMD5.getMd5Hash("ABC1234567890!@#"), login.GetPerfixString());
            Assert.Equal("", login.GetPerfixString());

            // Both empty replies are ignored. The next request read is the one from the
            // '&'-separated Downjoy reply.
            m_Login.gameObject.SendMessage("OnMessageAsia", "");
            m_Login.gameObject.SendMessage("OnMessageDownjoy", "");
            m_Login.gameObject.SendMessage("OnMessageDownjoy", "20002&tok&amy&13800");
            login = LoginRequest();
            // Channel 2 with the reply's fields in order; the fourth string is read only to move
            // past it.
            Assert.Equal(2, login.GetByte());
            Assert.Equal("20002", login.GetPerfixString());
            Assert.Equal("tok", login.GetPerfixString());
            Assert.Equal("amy", login.GetPerfixString());
            login.GetPerfixString();
            Assert.Equal("13800", login.GetPerfixString());
        }

        [Fact]
        public void ServerMessagesChangeTheDataTheirHandlersOwnUntilTheQuit()
        {
            LoginRequest();
            // Creating the role is what makes the main player, so the loop is waited on until it
            // is set.
            m_Server.Write(GameMsgType.MSG_S2C_CreateRoleSuc, Wire.Body(7u, "Amy", false, (ushort)3, 100u, 0u, 0u, 0u, 0u, false, 0, 1, "Line 3",
                false, true, true, "1_2", (ushort)0, false, false, false, 0));
            Steps.Frames(() => CommonLogicData.MainPlayer != null);

            m_Server.Write(GameMsgType.MSG_S2C_RefreshMoney, Wire.Body(250u));
            m_Server.Write(GameMsgType.MSG_S2C_CreateRoomSuc, Wire.Body(12u, "Hall", true, "123", false, (byte)1, (ushort)5, (byte)1, (byte)2, (byte)0, (ushort)0));
            m_Server.Write(GameMsgType.MSG_S2C_AcceptApplicationSuc, Wire.Body(9u, "Bob", (byte)1, (byte)0, (byte)0, (byte)0, false, (ushort)0));
            m_Server.Write(GameMsgType.MSG_S2C_DanceGroupInfo, Wire.Body((byte)0, 40u, "Stars", (ushort)2, (ushort)0, (ushort)0, 0u, 0u, 0u, 0u, 0u, 0u, 0,
                "", "", 0u, 0u, (ushort)1, 9u, "Bob", (byte)1, (ushort)0));
            // The tip built from this message shows the room number 7 as 007.
            m_Server.Write(GameMsgType.MSG_S2C_NotifyWeddingPerpare, Wire.Body(1, "Line 3", 7u, 1800000000u));
            m_Server.Write(GameMsgType.MSG_S2C_LanternStageEnd, Wire.Body((byte)2, (byte)4, true, (byte)3, (byte)5, (ushort)30, 66));
            m_Server.Write(GameMsgType.MSG_S2C_FAIRYLandChanllegeTimesNotify, Wire.Body(2, 5));
            // The messages are handled over later frames, so the test waits until the last ones
            // have landed.
            Steps.Frames(() => DanceGroupFairyData.m_nMaxChallenge == 5 && MyDanceGroupData.m_MyGroupInfo.m_nGroupID == 40);

            Assert.Equal(250u, CommonLogicData.MainPlayer.RoleAttr.Money);
            Assert.Equal(12u, RoomData.RoomID);
            Assert.True(FriendData.IsInFriendList(9));
            Assert.Equal("Stars", MyDanceGroupData.m_MyGroupInfo.m_strGroupName);
            Assert.Equal("Bob", MyDanceGroupData.GetMemberNameById(9));
            MsgBoxInfo remind = MsgBoxData.m_ListMsgBoxInfo.Find(m => m.m_strFuncName == "ShowWeddingRemind");
            // The wedding reminder is queued as a message box whose target is MainLogic's own
            // object.
            Assert.Same(m_Main.gameObject, remind.m_Target);
            Assert.EndsWith("on Line 3, room 007.", ((TipInfo)remind.m_Data).tips);
            Assert.Equal(5, LanternData.m_NewActivedStage);
            Assert.Equal(3, LanternData.m_CurStageInfo.m_StarGained);
            Assert.Equal(66, LanternData.m_CurCrystalCount);
            Assert.Equal(2, DanceGroupFairyData.m_nLeftChallenge);

            // Running the loop on resets the player, the room and the friend list.
            EngineLoop.Run(0.02f, 1);
            Assert.Null(CommonLogicData.MainPlayer);
            Assert.Equal(0u, RoomData.RoomID);
            Assert.Empty(FriendData.m_FriendList);
        }
    }
}
