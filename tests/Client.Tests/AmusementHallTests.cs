/*
 * Drives the amusement hall window through full round trips with the server. Each test opens the
 * window, reads the requests it sends over a loopback connection, and feeds it replies built field
 * by field in a NetWriteBuffer, decoded by the matching message class and handed to the window
 * through Wire.Deliver. The test then steps the engine loop and checks the labels, panels and tip
 * boxes that result. Tip boxes and the main player are static, so the constructor and Dispose
 * reset them around every test.
 */
using System;
using System.Collections;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Player;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Client.Tests
{
    public class AmusementHallTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance per test, so each test gets its own loopback, closed again
        /// in Dispose.
        /// </summary>
        Loopback m_Server = new Loopback();
        GameObject m_Hall;

        /// <summary>
        /// Runs before each test. Earlier tests can leave tip boxes and a main player behind, and
        /// assertions such as s_Boxes[0] count from an empty list.
        /// </summary>
        public AmusementHallTests()
        {
            TipsBoxMgr.s_Boxes.Clear();
            CommonLogicData.MainPlayer = null;
        }

        /// <summary>
        /// Steps the loop once after the teardown so the destroyed windows are gone before the next
        /// test, since Unity defers destruction to the end of a frame.
        /// </summary>
        public void Dispose()
        {
            UIMgr.DestoryAllUI();
            EngineLoop.Step(0.02f);
            CommonLogicData.MainPlayer = null;
            m_Server.Dispose();
        }

        /// <summary>
        /// exData picks the hall kind: ui_world gives a Normal hall, AmusementHallType.CatWalk a
        /// catwalk hall. The 0.02 s step lets the window start, and that is when it sends its first
        /// list request.
        /// </summary>
        AmusementHall_Control Open(object exData)
        {
            UIMgr.ShowUISync(UIFlag.ui_amusementhall, exData);
            AmusementHall_Control hall = Wire.Window<AmusementHall_Control>(UIFlag.ui_amusementhall);
            m_Hall = hall.gameObject;
            EngineLoop.Step(0.02f);
            return hall;
        }

        /// <summary>
        /// Ten steps of 0.02 s, 0.2 s in all, give the window frames to lay out what the reply
        /// changed.
        /// </summary>
        void Receive(AmusementHall_Control hall, GameMsgBase msg, NetWriteBuffer body)
        {
            msg.doDecode(Wire.Read(body));
            Wire.Deliver(hall, msg);
            for (int i = 0; i < 10; i++)
            {
                EngineLoop.Step(0.02f);
            }
        }

        /// <summary>
        /// A wrong path makes Find return null, so the test fails with a NullReferenceException
        /// rather than an assertion.
        /// </summary>
        T Find<T>(string path) where T : Component
        {
            return m_Hall.transform.Find(path).GetComponent<T>();
        }

        void Click(string path)
        {
            m_Hall.transform.Find(path).gameObject.SendMessage("OnClick");
        }

        /// <summary>
        /// Writes one room record in the order the list reply is decoded: ID, name, password flag,
        /// scene, colour, then a ushort count and one sex byte per guest. It returns the same
        /// buffer so a call can be nested inside Receive.
        /// </summary>
        static NetWriteBuffer Room(NetWriteBuffer body, uint id, string name, bool pwd, ushort scene, byte color, params byte[] sexes)
        {
            body.PutUInt(id);
            body.PutString(name);
            body.PutBool(pwd);
            body.PutUShort(scene);
            body.PutByte(color);
            body.PutUShort((ushort)sexes.Length);
            foreach (byte sex in sexes)
            {
                body.PutByte(sex);
            }
            return body;
        }

        [Fact]
        public void HallShowsAPageOfRoomsAndSendsEnterFindAndCreateRequests()
        {
            AmusementHall_Control hall = Open(UIFlag.ui_world);
            Assert.Equal(AmusementHallType.Normal, hall.HallType);
            Assert.Equal((ushort)0, m_Server.Read(GameMsgType.MSG_C2S_GetAmuseRoomList).GetUShort());
            // Even an empty list reads as page 1 of 1.
            Receive(hall, new GameMsg_S2C_RequestAmusementRoomListRes(), Wire.Body((ushort)0, (ushort)0, (ushort)0));
            Assert.Equal("1/1", Find<UILabel>("Bottom/Page").text);

            // The header is page 0, a total of 8 and the number of records that follow, here 2.
            // The window shows this as 1/2.
            NetWriteBuffer body = Wire.Body((ushort)0, (ushort)8, (ushort)2);
            Room(body, 7, "Fun", true, 1, 0, 1, 2, 0, 0);
            Room(body, 1234, "Two", false, 4, 1, 2);
            Receive(hall, new GameMsg_S2C_RequestAmusementRoomListRes(), body);

            Transform rooms = m_Hall.transform.Find("List/Grid/Page0/Rooms");
            Assert.Equal(2, rooms.childCount);
            AmusementHall_RoomItem first = rooms.GetChild(0).GetComponent<AmusementHall_RoomItem>();
            // IDs are padded to three digits, so 7 shows as 007, while 1234 keeps all four digits.
            Assert.Equal("007", first.transform.Find("ID").GetComponent<UILabel>().text);
            Assert.Equal("Fun", first.transform.Find("Name").GetComponent<UILabel>().text);
            Assert.Equal("Flower Garden", first.transform.Find("Scene").GetComponent<UILabel>().text);
            Assert.True(first.transform.Find("Lock").gameObject.activeSelf);
            // Each guest slot takes its sprite from the sex byte in the same position. The last
            // two bytes are 0, so those slots share one sprite.
            Assert.Equal(new[] { "dating_nan", "dating_nv", "dating_huiren", "dating_huiren" },
                Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => first.transform.Find("Guest" + i).GetComponent<UISprite>().spriteName));
            Transform second = rooms.GetChild(1);
            Assert.Equal("1234", second.Find("ID").GetComponent<UILabel>().text);
            Assert.Equal("Star Castle", second.Find("Scene").GetComponent<UILabel>().text);
            Assert.Equal("1/2", Find<UILabel>("Bottom/Page").text);

            // Clicking only asks to enter. The password panel opens on the server's reply naming
            // room 7.
            first.gameObject.SendMessage("OnClick");
            Assert.Equal(7u, m_Server.Read(GameMsgType.MSG_C2S_TryEnterAmuseRoom).GetUInt());
            Receive(hall, new GameMsg_S2C_RequestAmusementRoomPwd(), Wire.Body(7u));
            Assert.True(m_Hall.transform.Find("Pwd").gameObject.activeSelf);
            Find<UIInput>("Pwd/Input").text = "abc";
            Click("Pwd/Confirm");
            // The enter request repeats the room ID from the password reply and adds the typed
            // text as a prefixed string. The panel closes once the request is sent.
            NetReadBuffer enter = m_Server.Read(GameMsgType.MSG_C2S_EnterAmuseRoom);
            Assert.Equal(7u, enter.GetUInt());
            Assert.Equal("abc", enter.GetPerfixString());
            Assert.False(m_Hall.transform.Find("Pwd").gameObject.activeSelf);
            Receive(hall, new GameMsg_S2C_EnterAmusementRoomFail(), Wire.Body("Lobby_Page"));
            Assert.Equal("{1}/{2}", TipsBoxMgr.s_Boxes[0].m_strContent);

            Click("Bottom/Find");
            Find<UIInput>("Find/Input").text = "42";
            Click("Find/Find");
            // The typed number is sent as the room ID to try.
            Assert.Equal(42u, m_Server.Read(GameMsgType.MSG_C2S_TryEnterAmuseRoom).GetUInt());

            Click("Bottom/Create");
            Assert.Equal("Let's have fun together", Find<UIInput>("Create/Dock/Name").text);
            Transform types = m_Hall.transform.Find("Create/Dock/Types/Panel/Grid");
            // This is the second type item. The create request starts with the item's scene ID, as
            // the theme test shows for scene 4, then a second byte, the default name and an empty
            // password.
            types.GetChild(1).gameObject.SendMessage("OnClick");
            Click("Create/Confirm");
            NetReadBuffer create = m_Server.Read(GameMsgType.MSG_C2S_CreateAmuseRoom);
            Assert.Equal((byte)2, create.GetByte());
            Assert.Equal((byte)1, create.GetByte());
            Assert.Equal("Let's have fun together", create.GetPerfixString());
            Assert.Equal(string.Empty, create.GetPerfixString());

            Receive(hall, new GameMsg_S2C_RequestCreateAmusementRoomFail(), Wire.Body("Lobby_Page"));
            // A second failure adds a new tip box rather than replacing the first.
            Assert.Equal("{1}/{2}", TipsBoxMgr.s_Boxes[1].m_strContent);
        }

        [Fact]
        public void ThemeScenesAreOrderedAndCheckedBeforeARoomIsCreated()
        {
            // A main player with fresh attributes owns no suit, so the theme scene starts locked.
            PlayerBase me = new GameObject("me").AddComponent<PlayerBase>();
            me.RoleAttr = new PlayerAttr();
            CommonLogicData.MainPlayer = me;
            AmusementHall_Control hall = Open(UIFlag.ui_world);
            // The list request is read and dropped, because this test only uses the create panel.
            m_Server.Read(GameMsgType.MSG_C2S_GetAmuseRoomList);

            Click("Bottom/Create");
            Transform types = m_Hall.transform.Find("Create/Dock/Types/Panel/Grid");
            AmusementHall_TypeItem last = types.GetChild(3).GetComponent<AmusementHall_TypeItem>();
            // Without the suit, the scene-4 item sits last, locked, with its icon at half alpha.
            // Confirming with it chosen raises this tip.
            Assert.Equal(4, last.m_SceneID);
            Assert.True(last.transform.Find("Lock").gameObject.activeSelf);
            Assert.Equal(0.5f, last.transform.Find("Icon").GetComponent<UITexture>().color.a);
            last.gameObject.SendMessage("OnClick");
            Click("Create/Confirm");
            Assert.Equal("Get the theme scene to create a theme room.", TipsBoxMgr.s_Boxes[0].m_strContent);
            TipsBoxMgr.s_Boxes.Clear();

            // Owning the suit keyed 30001 moves the scene-4 item to the front. The panel is closed
            // and reopened so its list is rebuilt.
            me.RoleAttr.m_DicClothEffectSuit[30001] = new PlayerClothEffectSuit();
            Click("Create/Cancel");
            Click("Bottom/Create");
            AmusementHall_TypeItem first = types.GetChild(0).GetComponent<AmusementHall_TypeItem>();
            Assert.Equal(4, first.m_SceneID);
            Assert.Equal("Activate the outfit to enjoy the theme room effects", first.transform.Find("Tips").GetComponent<UILabel>().text);
            Find<UIInput>("Create/Dock/Pwd").text = "密码";
            first.gameObject.SendMessage("OnClick");
            // With the outfit owned but not active, confirm first asks a question. The password
            // check runs only after a yes, and then rejects the non-letter password.
            Click("Create/Confirm");
            Assert.Equal("Your theme outfit is not active; create the room anyway?", TipsBoxMgr.s_Boxes[0].m_strContent);
            TipsBoxMgr.Answer(true);
            Assert.Equal("The password can only hold letters and digits.", TipsBoxMgr.s_Boxes[0].m_strContent);

            // With that suit as the active transform and a letters-only password, confirm sends
            // the request at once, with scene 4.
            me.RoleAttr.ClothEffectTransformID = 30001;
            Find<UIInput>("Create/Dock/Pwd").text = "pw";
            Click("Create/Confirm");
            Assert.Equal((byte)4, m_Server.Read(GameMsgType.MSG_C2S_CreateAmuseRoom).GetByte());
            Object.Destroy(me.gameObject);
        }

        [Fact]
        public void CatWalkHallNumbersRoomsByPositionAndWaitsOnEnter()
        {
            AmusementHall_Control hall = Open(AmusementHallType.CatWalk);
            Assert.False(m_Hall.transform.Find("Bottom/Create").gameObject.activeSelf);
            // The catwalk hall hides Create and asks for its list as a start of 0 and a count of
            // 6.
            NetReadBuffer request = m_Server.Read(GameMsgType.MSG_C2S_TShowBackroom_GetList);
            Assert.Equal(0u, request.GetUInt());
            Assert.Equal(6u, request.GetUInt());

            // The header is page 1, a total of 13 and one record with room ID 900. The page label
            // then reads 2/3: index 1 is shown as 2, and 13 rooms at 6 per page need 3 pages.
            NetWriteBuffer body = Wire.Body((ushort)1, (ushort)13, (ushort)1, 900u, 5u, "Back", (ushort)7001, (ushort)1, (byte)2);
            Receive(hall, new GameMsg_S2C_TShowBackroom_GetListRes(), body);
            Transform room = m_Hall.transform.Find("List/Grid/Page0/Rooms").GetChild(0);
            // Catwalk rooms are numbered by position, not by ID. Page 1 times 6, plus the first
            // slot, makes room 7, shown as 007.
            Assert.Equal("007", room.Find("ID").GetComponent<UILabel>().text);
            Assert.Equal("Catwalk Backstage", room.Find("Scene").GetComponent<UILabel>().text);
            Assert.Equal("2/3", Find<UILabel>("Bottom/Page").text);

            room.gameObject.SendMessage("OnClick");
            NetReadBuffer enter = m_Server.Read(GameMsgType.MSG_C2S_GroupAmuse_TryEnterRoom);
            Assert.Equal((uint)GroupChatRoomType.GroupChatRoomType_TShowBback, enter.GetUInt());
            // Entering uses the group request with the catwalk room type and the real ID, 900.
            Assert.Equal(900u, enter.GetUInt());
            Receive(hall, new GameMsg_S2C_GroupAmuse_EnterRoomFail(), Wire.Body("Lobby_Page"));
            Assert.Single(TipsBoxMgr.s_Boxes);
        }

        [Fact]
        public void LateOrBadInputSendsNothing()
        {
            AmusementHall_Control hall = Open(UIFlag.ui_world);
            m_Server.Read(GameMsgType.MSG_C2S_GetAmuseRoomList);

            Click("Bottom/Find");
            // A negative number closes the find panel without a request being sent.
            Find<UIInput>("Find/Input").text = "-3";
            Click("Find/Find");
            Assert.False(m_Hall.transform.Find("Find").gameObject.activeSelf);

            Receive(hall, new GameMsg_S2C_RequestAmusementRoomPwd(), Wire.Body(9u));
            // A non-letter password keeps the panel open and raises one tip instead of sending.
            Find<UIInput>("Pwd/Input").text = "中";
            Click("Pwd/Confirm");
            Assert.True(m_Hall.transform.Find("Pwd").gameObject.activeSelf);
            Assert.Single(TipsBoxMgr.s_Boxes);

            // After DestorySearch, a list reply that still arrives is not drawn.
            hall.DestorySearch(null);
            Receive(hall, new GameMsg_S2C_RequestAmusementRoomListRes(), Room(Wire.Body((ushort)0, (ushort)1, (ushort)1), 5, "Late", false, 1, 0));
            Assert.Equal(0, m_Hall.transform.Find("List/Grid/Page0/Rooms").childCount);

            Click("Bottom/Refresh");
            // Refresh asks for page 0 again.
            Assert.Equal((ushort)0, m_Server.Read(GameMsgType.MSG_C2S_GetAmuseRoomList).GetUShort());
        }
    }
}
