// Stand-in for the game server: one thread per client, each request answered from what it carries and the client's session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Network;

namespace Server
{
    public class GameServer
    {
        public const string LoginRefusedTip = "Login_AccountRefused";
        private const int ServerID = 1;
        private static readonly string[] s_LineNames = { "Line 1", "Line 2" };
        // lower, upper, mcoin ratio, mcoin quota, money ratio, money quota
        private static readonly int[][] s_RechargeRules = { new int[] { 1, 1000, 10, 100, 10, 100 } };
        // level, recharge needed
        private static readonly uint[][] s_LongRechargeLevels = { new uint[] { 1, 100 }, new uint[] { 2, 500 } };
        // the fairy land's levels: song, song mode, song level, target score
        private static readonly int[][] s_FairyLevels = { new int[] { 101, (int)SongMode.Osu, 1, 20000 }, new int[] { 102, (int)SongMode.Osu, 2, 40000 }, new int[] { 103, (int)SongMode.Osu, 3, 60000 } };
        private const int FairyChallenges = 3;
        // the group's boss event is open; its round is an osu song with this stage
        private const byte BigMamaOpen = 1;
        private const ushort BigMamaSong = 201;
        private const string BigMamaStage = "0 4 0 0\n1.5 0 0 0\n3 4 0 0\n";
        private const int BigMamaGuideMoney = 100;

        // The hall's room items show four seats; AmusementHall_RoomUnit shows six rooms a page.
        private const byte RoomCapacity = 4;
        private const int RoomsPerPage = 6;

        private TcpListener m_Listener;
        private List<TcpClient> m_Clients = new List<TcpClient>();
        private List<FairyRoom> m_FairyRooms = new List<FairyRoom>();
        private List<Room> m_Rooms = new List<Room>();
        private uint m_LastRoomID;

        public int Port { get; private set; }

        private class Session
        {
            public string m_Puid = string.Empty;
            public string m_Account = string.Empty;
            public uint m_RoleID;
            public int m_LineID = 1;
            public int m_FairyLevel = 1;
            public int m_FairyLevelAsked = 1;
            public int m_FairyChallenges = FairyChallenges;
            public byte m_FairyGuideStep = (byte)FairyGuideStep.OpenLevel;
            public bool m_BigMamaGuideRewarded;
            public bool m_IsBoy;
        }

        private class FairyRoom
        {
            public uint m_RoomID;
            public int m_Level;
            public List<Session> m_Members = new List<Session>();
        }

        private class Room
        {
            public uint m_RoomID;
            public string m_Name;
            public string m_Password;
            public byte m_SceneID;
            public byte m_Color;
            public uint m_HostID;
            public List<Session> m_Guests = new List<Session>();
        }

        public void Start(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            m_Listener.Stop();
            lock (m_Clients)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
                m_Clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (m_Clients)
                {
                    m_Clients.Add(client);
                }
                Thread thread = new Thread(() => Serve(client));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Console.WriteLine("client connected");
            Session session = new Session();
            NetworkStream stream = client.GetStream();
            BinaryReader reader = new BinaryReader(stream);
            try
            {
                while (true)
                {
                    ushort length = reader.ReadUInt16();
                    byte[] data = reader.ReadBytes(length);
                    if (length < 2 || data.Length < length)
                    {
                        break;
                    }
                    GameMsgType type = (GameMsgType)BitConverter.ToUInt16(data, 0);
                    byte[] body = new byte[length - 2];
                    Array.Copy(data, 2, body, 0, body.Length);
                    Console.WriteLine("recv " + type + " (" + body.Length + " bytes)");
                    if (!Answer(session, type, new NetReadBuffer(body), stream))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is ObjectDisposedException || ex is EndOfStreamException))
                {
                    Console.WriteLine("client failed: " + ex.Message);
                }
            }
            client.Close();
            LeaveRoom(session);
            lock (m_Clients)
            {
                m_Clients.Remove(client);
            }
            Console.WriteLine("client disconnected");
        }

        /// <summary>
        /// Answers one request; false closes the connection.
        /// </summary>
        private bool Answer(Session session, GameMsgType type, NetReadBuffer request, Stream stream)
        {
            NetWriteBuffer reply = new NetWriteBuffer();
            switch (type)
            {
                case GameMsgType.MSG_ACCOUNT_Login:
                    request.GetByte();
                    request.GetByte();
                    request.GetByte();
                    session.m_Puid = request.GetPerfixString();
                    request.GetPerfixString();
                    session.m_Account = request.GetPerfixString();
                    if (session.m_Account.Length == 0)
                    {
                        reply.PutByte(1);
                        reply.PutString(LoginRefusedTip);
                        Send(stream, GameMsgType.MSG_ACCOUNT_LoginResult, reply);
                        return true;
                    }
                    session.m_RoleID = RoleIDOf(session.m_Account);
                    reply.PutByte(0);
                    reply.PutString(string.Empty);
                    Send(stream, GameMsgType.MSG_ACCOUNT_LoginResult, reply);
                    SendRole(session, stream);
                    SendBigMamaConfig(stream);
                    return true;
                case GameMsgType.MSG_C2S_PlayerLogout:
                    return false;
                case GameMsgType.MSG_C2S_SwitchLine:
                    int lineID = request.GetInt();
                    bool exists = lineID >= 1 && lineID <= s_LineNames.Length;
                    reply.PutInt(exists ? 0 : 1);
                    Send(stream, GameMsgType.MSG_S2C_SwitchLineRes, reply);
                    if (exists && session.m_RoleID != 0)
                    {
                        session.m_LineID = lineID;
                        SendRole(session, stream);
                    }
                    return true;
                case GameMsgType.MSG_C2S_RechargeRewardEnable:
                    reply.PutBool(s_RechargeRules.Length > 0);
                    Send(stream, GameMsgType.MSG_S2C_RechargeRewardsEnableSuc, reply);
                    return true;
                case GameMsgType.MSG_C2S_GetRechargeRewardsRules:
                    reply.PutUShort((ushort)s_RechargeRules.Length);
                    foreach (int[] rule in s_RechargeRules)
                    {
                        foreach (int value in rule)
                        {
                            reply.PutInt(value);
                        }
                    }
                    Send(stream, GameMsgType.MSG_S2C_GetRechargeRewardsRulesSuc, reply);
                    return true;
                case GameMsgType.MSG_C2S_GetLongActingRechargeInfo:
                    reply.PutUShort((ushort)s_LongRechargeLevels.Length);
                    foreach (uint[] level in s_LongRechargeLevels)
                    {
                        reply.PutUInt(level[0]);
                        reply.PutUInt(level[1]);
                    }
                    reply.PutUInt(0);
                    Send(stream, GameMsgType.MSG_S2C_GetLongActingRechargeInfo, reply);
                    return true;
                case GameMsgType.MSG_C2S_GetInvitationInviterInfo:
                    reply.PutString(session.m_RoleID.ToString("X8"));
                    reply.PutUInt(0);
                    reply.PutUShort(0);
                    reply.PutUShort(0);
                    Send(stream, GameMsgType.MSG_S2C_GetInvitationInviterInfoSuc, reply);
                    return true;
                case GameMsgType.MSG_C2S_EnterFairyLand:
                    reply.PutByte((byte)FairyState.Start);
                    reply.PutInt(session.m_FairyLevel);
                    reply.PutInt(s_FairyLevels.Length);
                    reply.PutInt(session.m_FairyChallenges);
                    reply.PutInt(FairyChallenges);
                    reply.PutBool(false);
                    reply.PutByte(session.m_FairyGuideStep);
                    Send(stream, GameMsgType.MSG_S2C_EnterFairyLandRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_FairyLandChapterInfo:
                    int levelID = request.GetInt();
                    session.m_FairyLevelAsked = levelID;
                    reply.PutInt(levelID);
                    PutFairySong(reply, levelID);
                    reply.PutUInt((uint)s_FairyLevels[levelID - 1][3]);
                    // the group's score on it: no fairy match ends here
                    reply.PutUInt(0);
                    Send(stream, GameMsgType.MSG_S2C_FAIRYLAND_CHAPTER_INFO, reply);
                    return true;
                case GameMsgType.MSG_C2S_GetFairyLandRoomList:
                    ushort page = request.GetUShort();
                    ushort count = request.GetUShort();
                    reply.PutUShort(page);
                    lock (m_FairyRooms)
                    {
                        int first = Math.Min(page * count, m_FairyRooms.Count);
                        List<FairyRoom> rooms = m_FairyRooms.GetRange(first, Math.Min(count, m_FairyRooms.Count - first));
                        reply.PutUShort((ushort)m_FairyRooms.Count);
                        reply.PutUShort((ushort)rooms.Count);
                        foreach (FairyRoom room in rooms)
                        {
                            reply.PutUInt(room.m_RoomID);
                            reply.PutString(room.m_Members[0].m_Account);
                            reply.PutByte((byte)room.m_Members.Count);
                        }
                    }
                    Send(stream, GameMsgType.MSG_S2C_GetFairyLandRoomListResult, reply);
                    return true;
                case GameMsgType.MSG_C2S_CreateFairyLandRoom:
                    if (request.GetBool())
                    {
                        session.m_FairyGuideStep = (byte)FairyGuideStep.NONE;
                    }
                    FairyRoom created = new FairyRoom();
                    created.m_Level = session.m_FairyLevelAsked;
                    created.m_Members.Add(session);
                    lock (m_FairyRooms)
                    {
                        created.m_RoomID = ++m_LastRoomID;
                        m_FairyRooms.Add(created);
                    }
                    reply.PutByte((byte)CreateRoomType.Fairy);
                    reply.PutUInt(created.m_RoomID);
                    reply.PutString(session.m_Account);
                    reply.PutBool(false);
                    reply.PutString(string.Empty);
                    reply.PutBool(true);
                    reply.PutByte(0);
                    PutFairySong(reply, created.m_Level);
                    reply.PutByte(0);
                    reply.PutUShort(1);
                    reply.PutUInt(session.m_RoleID);
                    reply.PutString(session.m_Account);
                    reply.PutBool(false);
                    reply.PutByte((byte)RoleRoomType.Dancer);
                    reply.PutByte(0);
                    reply.PutByte((byte)RoleRoomState.Wait);
                    reply.PutBool(true);
                    reply.PutByte(0);
                    reply.PutBool(false);
                    reply.PutInt(0);
                    Send(stream, GameMsgType.MSG_S2C_NewCreateRoomSuc, reply);
                    return true;
                case GameMsgType.MSG_C2S_RequestBigMamaGuideReward:
                    request.GetByte();
                    reply.PutByte(session.m_BigMamaGuideRewarded ? (byte)2 : (byte)0);
                    reply.PutBool(true);
                    reply.PutUInt(0);
                    reply.PutUShort(0);
                    reply.PutInt(session.m_BigMamaGuideRewarded ? 0 : BigMamaGuideMoney);
                    reply.PutInt(0);
                    session.m_BigMamaGuideRewarded = true;
                    Send(stream, GameMsgType.MSG_S2C_RequestGetBigMamaRewardRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_RequestFightBigMama:
                    request.GetByte();
                    reply.PutByte(0);
                    lock (m_FairyRooms)
                    {
                        reply.PutUInt(++m_LastRoomID);
                    }
                    reply.PutByte(0);
                    reply.PutUShort(BigMamaSong);
                    reply.PutByte((byte)SongMode.Osu);
                    reply.PutByte(1);
                    reply.PutUShort(1);
                    reply.PutUInt(session.m_RoleID);
                    reply.PutString(session.m_Account);
                    reply.PutBool(false);
                    reply.PutString(string.Empty);
                    reply.PutString(BigMamaStage);
                    Send(stream, GameMsgType.MSG_S2C_RequestFightBigMamaRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_GetAmuseRoomList:
                case GameMsgType.MSG_C2S_CreateAmuseRoom:
                case GameMsgType.MSG_C2S_TryEnterAmuseRoom:
                case GameMsgType.MSG_C2S_EnterAmuseRoom:
                case GameMsgType.MSG_C2S_QuitAmusementRoom:
                    lock (m_Rooms)
                    {
                        AnswerAmusement(session, type, request, stream);
                    }
                    return true;
            }
            Console.WriteLine("no answer for " + type);
            return true;
        }

        private void SendRole(Session session, Stream stream)
        {
            NetWriteBuffer role = new NetWriteBuffer();
            role.PutUInt(session.m_RoleID);
            role.PutString(session.m_Account);
            role.PutBool(session.m_IsBoy);
            role.PutUShort(1);
            role.PutUInt(0);
            role.PutUInt(0);
            role.PutUInt(0);
            role.PutUInt(0);
            role.PutUInt(0);
            role.PutBool(false);
            role.PutInt(0);
            role.PutInt(session.m_LineID);
            role.PutString(s_LineNames[session.m_LineID - 1]);
            role.PutBool(false);
            role.PutBool(true);
            role.PutBool(true);
            role.PutString((session.m_Puid.Length > 0 ? session.m_Puid : session.m_RoleID.ToString()) + "_" + ServerID);
            Array functions = Enum.GetValues(typeof(FunctionSwitch));
            role.PutUShort((ushort)functions.Length);
            foreach (FunctionSwitch function in functions)
            {
                role.PutByte((byte)function);
                role.PutBool(function != FunctionSwitch.HideForIos);
            }
            role.PutBool(true);
            role.PutBool(true);
            role.PutBool(true);
            role.PutInt(60);
            Send(stream, GameMsgType.MSG_S2C_CreateRoleSuc, role);
        }

        private static void PutFairySong(NetWriteBuffer reply, int levelID)
        {
            int[] level = s_FairyLevels[levelID - 1];
            reply.PutUShort((ushort)level[0]);
            reply.PutByte((byte)level[1]);
            reply.PutByte((byte)level[2]);
        }

        private static void SendBigMamaConfig(Stream stream)
        {
            NetWriteBuffer config = new NetWriteBuffer();
            config.PutByte(BigMamaOpen);
            config.PutByte(0);
            config.PutString(string.Empty);
            config.PutByte(0);
            Send(stream, GameMsgType.MSG_S2C_SyncBigMamaConfig, config);
        }

        private void AnswerAmusement(Session session, GameMsgType type, NetReadBuffer request, Stream stream)
        {
            NetWriteBuffer reply = new NetWriteBuffer();
            if (type == GameMsgType.MSG_C2S_GetAmuseRoomList)
            {
                ushort page = request.GetUShort();
                int first = Math.Min(page * RoomsPerPage, m_Rooms.Count);
                List<Room> rooms = m_Rooms.GetRange(first, Math.Min(RoomsPerPage, m_Rooms.Count - first));
                reply.PutUShort(page);
                reply.PutUShort((ushort)m_Rooms.Count);
                reply.PutUShort((ushort)rooms.Count);
                foreach (Room room in rooms)
                {
                    reply.PutUInt(room.m_RoomID);
                    reply.PutString(room.m_Name);
                    reply.PutBool(room.m_Password.Length > 0);
                    reply.PutUShort(room.m_SceneID);
                    reply.PutByte(room.m_Color);
                    reply.PutUShort(RoomCapacity);
                    for (int seat = 0; seat < RoomCapacity; seat++)
                    {
                        reply.PutByte(seat < room.m_Guests.Count ? (byte)(room.m_Guests[seat].m_IsBoy ? Sex_Type.Male : Sex_Type.Female) : (byte)0);
                    }
                }
                Send(stream, GameMsgType.MSG_S2C_GetAmuseRoomListRes, reply);
                return;
            }
            if (type == GameMsgType.MSG_C2S_QuitAmusementRoom)
            {
                byte hall = request.GetByte();
                LeaveRoom(session);
                reply.PutByte(0);
                reply.PutUInt(0);
                reply.PutByte(hall);
                Send(stream, GameMsgType.MSG_S2C_QuitAmuseRoomSuc, reply);
                return;
            }
            Room entered;
            string error = null;
            if (type == GameMsgType.MSG_C2S_CreateAmuseRoom)
            {
                entered = new Room { m_RoomID = ++m_LastRoomID, m_SceneID = request.GetByte(), m_Color = request.GetByte(), m_HostID = session.m_RoleID };
                entered.m_Name = request.GetPerfixString();
                entered.m_Password = request.GetPerfixString();
                m_Rooms.Add(entered);
            }
            else
            {
                uint roomID = request.GetUInt();
                entered = m_Rooms.Find(room => room.m_RoomID == roomID);
                if (entered == null)
                {
                    error = "Amusement_RoomNotExist";
                }
                else if (entered.m_Guests.Count >= RoomCapacity)
                {
                    error = "Amusement_RoomFull";
                }
                else if (type == GameMsgType.MSG_C2S_TryEnterAmuseRoom && entered.m_Password.Length > 0)
                {
                    reply.PutUInt(roomID);
                    Send(stream, GameMsgType.MSG_S2C_AmuseRoomRequirePwd, reply);
                    return;
                }
                else if (type == GameMsgType.MSG_C2S_EnterAmuseRoom && request.GetPerfixString() != entered.m_Password)
                {
                    error = "Amusement_WrongPwd";
                }
            }
            if (error != null)
            {
                reply.PutString(error);
                Send(stream, GameMsgType.MSG_S2C_EnterAmuseRoomFail, reply);
                return;
            }
            LeaveRoom(session);
            entered.m_Guests.Add(session);
            reply.PutUInt(entered.m_RoomID);
            reply.PutString(entered.m_Name);
            reply.PutString(entered.m_HostID == session.m_RoleID ? entered.m_Password : string.Empty);
            reply.PutBool(entered.m_Password.Length > 0);
            reply.PutUInt(entered.m_HostID);
            reply.PutByte(RoomCapacity);
            reply.PutByte(entered.m_SceneID);
            reply.PutByte(entered.m_Color);
            reply.PutUShort((ushort)entered.m_Guests.Count);
            foreach (Session guest in entered.m_Guests)
            {
                reply.PutUInt(guest.m_RoleID);
                reply.PutString(guest.m_Account);
                reply.PutByte((byte)(guest.m_IsBoy ? Sex_Type.Male : Sex_Type.Female));
                // Position and facing: the scene's origin.
                for (int i = 0; i < 4; i++)
                {
                    reply.PutFloat(0f);
                }
                reply.PutBool(false);
            }
            Send(stream, GameMsgType.MSG_S2C_CreateAmuseRoomSuc, reply);
        }

        // An emptied room goes from the hall.
        private void LeaveRoom(Session session)
        {
            lock (m_Rooms)
            {
                m_Rooms.RemoveAll(room => room.m_Guests.Remove(session) && room.m_Guests.Count == 0);
            }
        }

        private static uint RoleIDOf(string account)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(account))
            {
                hash = (hash ^ b) * 16777619;
            }
            return hash == 0 ? 1 : hash;
        }

        private static void Send(Stream stream, GameMsgType type, NetWriteBuffer body)
        {
            byte[] bytes = body.ToArray();
            byte[] frame = new byte[4 + bytes.Length];
            BitConverter.GetBytes((ushort)(2 + bytes.Length)).CopyTo(frame, 0);
            BitConverter.GetBytes((ushort)type).CopyTo(frame, 2);
            bytes.CopyTo(frame, 4);
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
            }
            Console.WriteLine("send " + type + " (" + bytes.Length + " bytes)");
        }
    }
}
