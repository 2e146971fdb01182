// Stand-in for the game server: one thread per client, each request answered from what it carries and the client's session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;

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
        // the event's stage (its round is the osu song above) and its rules
        private const ushort BigMamaRound = 1;
        private const uint BigMamaTarget = 30000;
        private const string BigMamaRule = "Beat the round's target score with your group to win it; win every round to beat the boss.";

        // The hall's room items show four seats; AmusementHall_RoomUnit shows six rooms a page.
        private const byte RoomCapacity = 4;
        private const int RoomsPerPage = 6;
        private const uint GroupResource = 100;
        private const ushort GroupBadge = 1;
        // The catwalk contest: each stage lasts this long from the session's first entry; the server's state of each stage.
        private const uint StageSeconds = 30;
        private static readonly ETShowState[] s_StageStates = { ETShowState.ETShowState_SigningUp, ETShowState.ETShowState_SigningUp, ETShowState.ETShowState_Preparing, ETShowState.ETShowState_Entering, ETShowState.ETShowState_Fighting, ETShowState.ETShowState_End };
        private const string ContestTitle = "Spring show";
        private const uint SignUpCost = 10;
        private const byte ClothGroupSlots = 3;
        // style attribute, weight in percent
        private static readonly byte[][] s_ContestStyles = { new byte[] { 1, 100 }, new byte[] { 2, 50 } };
        private const uint RivalGroupID = 2;
        private const uint RivalRoleID = 2;
        private const ushort RivalBadge = 2;
        private const string RivalGroupName = "Moonlight";
        private const string RivalName = "Luna";
        private const uint BackroomID = 1;
        private const ushort BackroomScene = 7001;
        private const byte BackroomCapacity = 3;
        // The tips keys of a room request by a guest who is not the host, and of an invite to a player who is not logged in.
        private const string NotHostTip = "Amusement_NotHost";
        private const string OfflineTip = "Amusement_InviteeOffline";
        // The quit type of a kicked guest (Amusement_QuitType_1).
        private const byte KickedQuit = 1;
        // The player's gold coins and items (type, count, seconds left or -1 for ever; a cloth has the effect ItemInfo gives it), all in one bag column.
        private const uint StartMoney = 1000;
        private static readonly int[][] s_StartItems = { new int[] { 10001, 1, -1 }, new int[] { 20001, 4, -1 }, new int[] { 20002, 3, -1 }, new int[] { 10003, 1, 3 * 24 * 3600 }, new int[] { 30001, 1, -1 } };
        private const byte ItemColumn = 0;
        // A refused effect level-up's item errors: the cloth or the stuff it asks is not held; its money is short.
        private const uint LevelUpNoStuff = 1;
        private const uint LevelUpNoMoney = 55;
        // The player's cloth groups, none worn at first.
        private const byte ClothGroups = 3;

        private TcpListener m_Listener;
        private List<TcpClient> m_Clients = new List<TcpClient>();
        private List<Session> m_Sessions = new List<Session>();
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
            public uint m_ContestStart;
            public bool m_SignedUp;
            public bool m_InBackroom;
            public bool m_RoundLoaded;
            public Timer m_FightStart;
            public Stream m_Stream;
            public uint m_Money = StartMoney;
            public PlayerItem m_Bag = StartBag();
            public byte m_ClothGroup;
            public List<ClothGroupInfo> m_ClothGroups = StartClothGroups();

            public string GroupName
            {
                get { return m_Account + "'s group"; }
            }

            public byte Sex
            {
                get { return (byte)(m_IsBoy ? Sex_Type.Male : Sex_Type.Female); }
            }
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
            session.m_Stream = stream;
            lock (m_Sessions)
            {
                m_Sessions.Add(session);
            }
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
            lock (m_Sessions)
            {
                m_Sessions.Remove(session);
            }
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
                    SendFriends(session, stream);
                    SendBigMamaConfig(stream);
                    NetWriteBuffer group = new NetWriteBuffer();
                    PutGroup(session, group);
                    Send(stream, GameMsgType.MSG_S2C_SendDanceGroupInfo, group);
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
                        created.m_RoomID = Interlocked.Increment(ref m_LastRoomID);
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
                    reply.PutUInt(Interlocked.Increment(ref m_LastRoomID));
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
                case GameMsgType.MSG_C2S_RequestBigMamaStageInfo:
                    SendBigMamaStage(stream);
                    return true;
                case GameMsgType.MSG_C2S_GetAmuseRoomList:
                case GameMsgType.MSG_C2S_CreateAmuseRoom:
                case GameMsgType.MSG_C2S_TryEnterAmuseRoom:
                case GameMsgType.MSG_C2S_EnterAmuseRoom:
                case GameMsgType.MSG_C2S_QuitAmusementRoom:
                case GameMsgType.MSG_C2S_AmusementInviteResponse:
                    lock (m_Rooms)
                    {
                        AnswerAmusement(session, type, request, stream);
                    }
                    return true;
                case GameMsgType.MSG_C2S_DoAmusementAction:
                case GameMsgType.MSG_C2S_ChangeAmusementRoomInfo:
                case GameMsgType.MSG_C2S_KickAmusementPlayer:
                case GameMsgType.MSG_C2S_ChangeAmusementRoomHost:
                case GameMsgType.MSG_C2S_InviteAmusementPlayer:
                    lock (m_Rooms)
                    {
                        if (AnswerInRoom(session, type, request, stream))
                        {
                            return true;
                        }
                    }
                    break;
                case GameMsgType.MSG_C2S_RequestMyDanceGroup:
                    reply.PutByte(request.GetByte());
                    PutGroup(session, reply);
                    Send(stream, GameMsgType.MSG_S2C_DanceGroupInfo, reply);
                    Send(stream, GameMsgType.MSG_S2C_RequestMyDanceGroupResult, new NetWriteBuffer());
                    return true;
                case GameMsgType.MSG_C2S_TShow_Enter:
                    if (session.m_ContestStart == 0)
                    {
                        session.m_ContestStart = Now();
                    }
                    reply.PutByte(ClothGroupSlots);
                    reply.PutUInt(0);
                    reply.PutUInt(StageTime(session, 5));
                    reply.PutUInt(StageTime(session, 6));
                    for (int stage = 0; stage < 6; stage++)
                    {
                        reply.PutUInt(StageTime(session, stage));
                    }
                    reply.PutUInt(Now());
                    reply.PutUShort(1);
                    reply.PutByte(1);
                    reply.PutByte((byte)s_StageStates[Stage(session)]);
                    reply.PutBool(session.m_SignedUp);
                    reply.PutUShort(0);
                    reply.PutUShort(0);
                    reply.PutString(ContestTitle);
                    reply.PutString(session.m_SignedUp && Stage(session) > 0 ? RivalGroupName : string.Empty);
                    reply.PutUShort((ushort)s_ContestStyles.Length);
                    foreach (byte[] style in s_ContestStyles)
                    {
                        reply.PutByte(style[0]);
                    }
                    reply.PutUInt(SignUpCost);
                    reply.PutUInt(SignUpCost);
                    reply.PutUInt(SignUpCost);
                    reply.PutUShort((ushort)s_ContestStyles.Length);
                    foreach (byte[] style in s_ContestStyles)
                    {
                        reply.PutByte(style[0]);
                        reply.PutUShort(style[1]);
                    }
                    Send(stream, GameMsgType.MSG_S2C_TShow_EnterRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_SignUp:
                    session.m_SignedUp = true;
                    reply.PutByte(0);
                    Send(stream, GameMsgType.MSG_S2C_TShow_SignUpRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_RequestEnemyName:
                    reply.PutByte((byte)(session.m_SignedUp ? 0 : 1));
                    reply.PutString(session.m_SignedUp ? RivalGroupName : string.Empty);
                    Send(stream, GameMsgType.MSG_S2C_TShow_RequestEnemyNameRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_RequestClothCount:
                    reply.PutUShort(0);
                    reply.PutUShort(0);
                    Send(stream, GameMsgType.MSG_S2C_TShow_RequestClothCountRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_GetRankList:
                    PutRankPage(session, request.GetUInt(), request.GetUInt(), request.GetUInt(), reply);
                    Send(stream, GameMsgType.MSG_S2C_TShow_GetRankListRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_GetRecordListCount:
                    reply.PutUInt(0);
                    Send(stream, GameMsgType.MSG_S2C_TShow_GetRecordListCountRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShowBackroom_GetList:
                    uint backroomPage = request.GetUInt();
                    bool listed = session.m_SignedUp && backroomPage * request.GetUInt() == 0;
                    reply.PutUShort((ushort)backroomPage);
                    reply.PutUShort((ushort)(session.m_SignedUp ? 1 : 0));
                    reply.PutUShort((ushort)(listed ? 1 : 0));
                    if (listed)
                    {
                        reply.PutUInt(BackroomID);
                        reply.PutUInt(session.m_RoleID);
                        reply.PutString(session.GroupName);
                        reply.PutUShort(BackroomScene);
                        reply.PutUShort((ushort)(session.m_InBackroom ? 1 : 0));
                        if (session.m_InBackroom)
                        {
                            reply.PutByte(0);
                        }
                    }
                    Send(stream, GameMsgType.MSG_S2C_TShowBackroom_GetListRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_GroupAmuse_TryEnterRoom:
                    request.GetUInt();
                    if (!session.m_SignedUp || request.GetUInt() != BackroomID)
                    {
                        break;
                    }
                    session.m_InBackroom = true;
                    reply.PutUInt(BackroomID);
                    reply.PutString(session.GroupName);
                    reply.PutByte(BackroomCapacity);
                    reply.PutUShort(BackroomScene);
                    reply.PutUShort(1);
                    PutAmusementPlayer(session, reply);
                    Send(stream, GameMsgType.MSG_S2C_GroupAmuse_CreateRoomSuc, reply);
                    if (session.m_FightStart == null)
                    {
                        session.m_FightStart = new Timer(state => StartFighting(session, stream), null, Math.Max(0, (int)(StageTime(session, 4) - Now())) * 1000, Timeout.Infinite);
                    }
                    return true;
                case GameMsgType.MSG_C2S_TShowBackroom_GetTeamID:
                    request.GetUInt();
                    reply.PutUInt(session.m_RoleID);
                    Send(stream, GameMsgType.MSG_S2C_TShowBackroom_GetTeamIDRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_RequestTeamClothGroup:
                    ushort teams = request.GetUShort();
                    reply.PutByte(0);
                    reply.PutUShort(teams);
                    for (int i = 0; i < teams; i++)
                    {
                        uint team = request.GetUInt();
                        reply.PutUInt(team);
                        reply.PutUShort((ushort)(team == session.m_RoleID ? 1 : 0));
                        if (team == session.m_RoleID)
                        {
                            reply.PutUInt(session.m_RoleID);
                            reply.PutBool(false);
                        }
                    }
                    Send(stream, GameMsgType.MSG_S2C_TShow_RequestTeamClothGroupRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_SyncFightTime:
                    reply.PutByte((byte)s_StageStates[Stage(session)]);
                    reply.PutUInt(Now());
                    reply.PutUInt(StageTime(session, 4));
                    Send(stream, GameMsgType.MSG_S2C_TShow_SyncFightTimeRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_RequestFightData:
                    request.GetUInt();
                    session.m_RoundLoaded = false;
                    reply.PutUShort(2);
                    foreach (uint groupID in new uint[] { session.m_RoleID, RivalGroupID })
                    {
                        reply.PutUInt(groupID);
                        reply.PutFloat(0);
                    }
                    reply.PutUShort(2);
                    foreach (uint role in new uint[] { session.m_RoleID, RivalRoleID })
                    {
                        reply.PutUInt(role);
                        reply.PutByte(0);
                        reply.PutInt(0);
                        reply.PutUShort(0);
                    }
                    reply.PutUShort(1);
                    reply.PutUInt(session.m_RoleID);
                    Send(stream, GameMsgType.MSG_S2C_TShow_RequestFightDataRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_SyncLoading:
                    // The room hears each loading step until all of it (the player; the rival is offline) has loaded the round.
                    request.GetUInt();
                    byte percent = request.GetByte();
                    if (!session.m_RoundLoaded)
                    {
                        session.m_RoundLoaded = percent == 100;
                        reply.PutUInt(session.m_RoleID);
                        reply.PutByte(percent);
                        Send(stream, GameMsgType.MSG_S2C_TShow_NotifyLoading, reply);
                    }
                    return true;
                case GameMsgType.MSG_C2S_LevelUpEffect:
                    byte column = request.GetByte();
                    ushort slot = request.GetUShort();
                    CEquipItem cloth = column == ItemColumn && slot < session.m_Bag.m_ListItem.Count ? session.m_Bag.m_ListItem[slot] as CEquipItem : null;
                    ClothEffectLevelUpInfo levelUp = cloth != null ? EffectInfoMgr.m_ClothEffectStaticDataMgr.GetLevelUpInfo(cloth.m_EffectId) : null;
                    ClothEffectLevelUpCostInfo cost = levelUp != null ? levelUp.m_LevelUpCostInfo : null;
                    uint money = cost != null && cost.m_LevelCostMoneyType == (byte)Money_Type.GoldCoin ? session.m_Money : 0;
                    bool stuffHeld = cost != null && cost.m_ListLevelCostItem.TrueForAll(stuff => session.m_Bag.GetAllItemTotalCount(stuff.ItemID) >= stuff.ItemCount);
                    if (!stuffHeld || money < cost.m_LevelCostMoneyNum)
                    {
                        reply.PutUInt(stuffHeld ? LevelUpNoMoney : LevelUpNoStuff);
                        Send(stream, GameMsgType.MSG_S2C_LevelUpEffectFail, reply);
                        return true;
                    }
                    // The player holds one stack a type; an emptied stack goes.
                    foreach (ClothEffectItemConfig stuff in cost.m_ListLevelCostItem)
                    {
                        session.m_Bag.GetItemByType(stuff.ItemID).m_nCount -= stuff.ItemCount;
                    }
                    session.m_Bag.m_ListItem.RemoveAll(held => held.m_nCount == 0);
                    cloth.m_EffectId = levelUp.m_NextLevelEffectId;
                    SendItems(session, stream);
                    reply.PutUInt(cloth.ItemInfo.m_nType);
                    reply.PutUInt(cloth.m_EffectId);
                    Send(stream, GameMsgType.MSG_S2C_LevelUpEffectResult, reply);
                    return true;
                case GameMsgType.MSG_C2S_SelectClothGroup:
                    ClothGroupInfo selected = ClothGroupOf(session, request.GetByte());
                    if (selected == null)
                    {
                        break;
                    }
                    session.m_ClothGroup = selected.m_nGroupID;
                    reply.PutByte(selected.m_nGroupID);
                    reply.PutString(string.Empty);
                    reply.PutUShort(0);
                    Send(stream, GameMsgType.MSG_S2C_SelectClothGroupRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_UpdateClothGroup:
                    ClothGroupInfo saved = ClothGroupOf(session, request.GetByte());
                    if (saved == null)
                    {
                        break;
                    }
                    saved.m_listClothInfo = ClothGroupItemInfo.DecodeList(request);
                    reply.PutByte(saved.m_nGroupID);
                    reply.PutString(string.Empty);
                    reply.PutUShort(0);
                    PutClothes(saved.m_listClothInfo, reply);
                    Send(stream, GameMsgType.MSG_S2C_UpdateClothGroupRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_UpdateClothGroupName:
                    ClothGroupInfo renamed = ClothGroupOf(session, request.GetByte());
                    if (renamed == null)
                    {
                        break;
                    }
                    renamed.m_strGroupName = request.GetPerfixString();
                    reply.PutByte(renamed.m_nGroupID);
                    reply.PutString(renamed.m_strGroupName);
                    reply.PutString(string.Empty);
                    Send(stream, GameMsgType.MSG_S2C_UpdateClothGroupNameRes, reply);
                    return true;
                case GameMsgType.MSG_C2S_TShow_RequestPeriodReward:
                    reply.PutUShort(0);
                    reply.PutUShort(0);
                    Send(stream, GameMsgType.MSG_S2C_TShow_RequestPeriodRewardRes, reply);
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
            role.PutUInt(session.m_Money);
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
            SendItems(session, stream);
            NetWriteBuffer groups = new NetWriteBuffer();
            groups.PutByte(session.m_ClothGroup);
            groups.PutUShort((ushort)session.m_ClothGroups.Count);
            foreach (ClothGroupInfo group in session.m_ClothGroups)
            {
                groups.PutByte(group.m_nGroupID);
                groups.PutString(group.m_strGroupName);
                groups.PutByte(group.m_nVipLevReq);
                PutClothes(group.m_listClothInfo, groups);
            }
            Send(stream, GameMsgType.MSG_S2C_GetClothGroups, groups);
        }

        private static PlayerItem StartBag()
        {
            PlayerItem bag = new PlayerItem();
            foreach (int[] start in s_StartItems)
            {
                CItemInfo info = ItemDataMgr.GetByID((uint)start[0]);
                CEquipItem cloth = CEquipItem.CreateEquip(info);
                CItemBase item = cloth ?? CItemBase.CreateItem(info.m_nType);
                if (cloth != null)
                {
                    cloth.m_EffectId = info.m_nClothEffect;
                }
                item.m_nCount = (ushort)start[1];
                item.m_nMatune = start[2];
                bag.m_ListItem.Add(item);
            }
            return bag;
        }

        // Each item with its slot in the one column; a cloth with its effect.
        private static void SendItems(Session session, Stream stream)
        {
            List<CItemBase> items = session.m_Bag.m_ListItem;
            NetWriteBuffer refresh = new NetWriteBuffer();
            refresh.PutUShort((ushort)items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                refresh.PutUInt(items[i].ItemInfo.m_nType);
                refresh.PutByte(ItemColumn);
                refresh.PutUShort((ushort)i);
                refresh.PutUShort(items[i].m_nCount);
                refresh.PutInt(items[i].m_nMatune);
                if (items[i].IsCloth())
                {
                    refresh.PutUInt(((CEquipItem)items[i]).m_EffectId);
                }
            }
            Send(stream, GameMsgType.MSG_S2C_RefreshItem, refresh);
        }

        private static List<ClothGroupInfo> StartClothGroups()
        {
            List<ClothGroupInfo> groups = new List<ClothGroupInfo>();
            for (byte id = 1; id <= ClothGroups; id++)
            {
                groups.Add(new ClothGroupInfo { m_nGroupID = id, m_strGroupName = "Group " + id });
            }
            return groups;
        }

        private static ClothGroupInfo ClothGroupOf(Session session, byte groupID)
        {
            return session.m_ClothGroups.Find(group => group.m_nGroupID == groupID);
        }

        private static void PutClothes(List<ClothGroupItemInfo> clothes, NetWriteBuffer reply)
        {
            reply.PutUShort((ushort)clothes.Count);
            foreach (ClothGroupItemInfo cloth in clothes)
            {
                cloth.doEncode(reply);
            }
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
            SendBigMamaStage(stream);
            NetWriteBuffer rule = new NetWriteBuffer();
            rule.PutString(BigMamaRule);
            Send(stream, GameMsgType.MSG_S2C_BigMamaIntroduce, rule);
        }

        private static void SendBigMamaStage(Stream stream)
        {
            NetWriteBuffer stage = new NetWriteBuffer();
            stage.PutUShort(BigMamaRound);
            stage.PutByte((byte)SongMode.Osu);
            stage.PutUInt(BigMamaTarget);
            stage.PutBool(false);
            stage.PutByte(0);
            stage.PutString(string.Empty);
            Send(stream, GameMsgType.MSG_S2C_SyncBigMamaStageInfo, stage);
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
                        reply.PutByte(seat < room.m_Guests.Count ? room.m_Guests[seat].Sex : (byte)0);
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
            // A refused invite: no message tells the inviter.
            if (type == GameMsgType.MSG_C2S_AmusementInviteResponse && !request.GetBool())
            {
                return;
            }
            Room entered;
            string error = null;
            if (type == GameMsgType.MSG_C2S_CreateAmuseRoom)
            {
                entered = new Room { m_RoomID = Interlocked.Increment(ref m_LastRoomID), m_SceneID = request.GetByte(), m_Color = request.GetByte(), m_HostID = session.m_RoleID };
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
                Send(stream, type == GameMsgType.MSG_C2S_AmusementInviteResponse ? GameMsgType.MSG_S2C_AmuseInviteeFail : GameMsgType.MSG_S2C_EnterAmuseRoomFail, reply);
                return;
            }
            LeaveRoom(session);
            TellRoom(entered, GameMsgType.MSG_S2C_AmuseEnterPlayer, (body, pwd) => PutAmusementPlayer(session, body));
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
                PutAmusementPlayer(guest, reply);
            }
            Send(stream, GameMsgType.MSG_S2C_CreateAmuseRoomSuc, reply);
        }

        // A player in an amusement room, at the scene's origin.
        private static void PutAmusementPlayer(Session player, NetWriteBuffer reply)
        {
            reply.PutUInt(player.m_RoleID);
            reply.PutString(player.m_Account);
            reply.PutByte(player.Sex);
            for (int i = 0; i < 4; i++)
            {
                reply.PutFloat(0f);
            }
            reply.PutBool(false);
        }

        // The guests left hear of it; a host who leaves hands the room to the first of them; an emptied room goes from the hall.
        private void LeaveRoom(Session session)
        {
            lock (m_Rooms)
            {
                Room left = m_Rooms.Find(room => room.m_Guests.Remove(session));
                if (left == null)
                {
                    return;
                }
                uint newHost = left.m_HostID == session.m_RoleID && left.m_Guests.Count > 0 ? left.m_Guests[0].m_RoleID : 0;
                if (newHost != 0)
                {
                    left.m_HostID = newHost;
                }
                TellRoom(left, GameMsgType.MSG_S2C_AmuseQuitPlayer, (body, pwd) =>
                {
                    body.PutUInt(session.m_RoleID);
                    body.PutUInt(newHost);
                    body.PutString(pwd);
                });
                if (left.m_Guests.Count == 0)
                {
                    m_Rooms.Remove(left);
                }
            }
        }

        /// <summary>
        /// A request of a guest in an amusement room; false when the stand-in has no answer for it.
        /// </summary>
        private bool AnswerInRoom(Session session, GameMsgType type, NetReadBuffer request, Stream stream)
        {
            Room room = m_Rooms.Find(r => r.m_Guests.Contains(session));
            if (room == null)
            {
                return false;
            }
            NetWriteBuffer reply = new NetWriteBuffer();
            if (type == GameMsgType.MSG_C2S_DoAmusementAction)
            {
                // Only a pose and its stop: the other actions play on the scene's devices.
                byte action = request.GetByte();
                if (action != (byte)AmusementActionType.Pose && action != (byte)AmusementActionType.StopPose)
                {
                    return false;
                }
                byte pose = action == (byte)AmusementActionType.Pose ? request.GetByte() : (byte)0;
                TellRoom(room, GameMsgType.MSG_S2C_DoAmusementActionSuc, (body, pwd) =>
                {
                    body.PutByte(action);
                    body.PutUInt(session.m_RoleID);
                    if (action == (byte)AmusementActionType.Pose)
                    {
                        body.PutByte(pose);
                    }
                });
                return true;
            }
            if (type == GameMsgType.MSG_C2S_InviteAmusementPlayer)
            {
                bool invited = false;
                ushort count = request.GetUShort();
                for (int i = 0; i < count; i++)
                {
                    uint roleID = request.GetUInt();
                    Session invitee;
                    lock (m_Sessions)
                    {
                        invitee = m_Sessions.Find(other => other.m_RoleID == roleID);
                    }
                    NetWriteBuffer notice = new NetWriteBuffer();
                    if (invitee == null)
                    {
                        notice.PutString(OfflineTip);
                        Send(stream, GameMsgType.MSG_S2C_AmuseInvitePlayerFail, notice);
                        continue;
                    }
                    notice.PutUInt(room.m_RoomID);
                    notice.PutString(room.m_Name);
                    notice.PutUInt(session.m_RoleID);
                    notice.PutString(session.m_Account);
                    notice.PutBool(false);
                    notice.PutUShort(0);
                    Tell(invitee.m_Stream, GameMsgType.MSG_S2C_AmuseInviteeNotice, notice);
                    invited = true;
                }
                if (invited)
                {
                    Send(stream, GameMsgType.MSG_S2C_AmuseInvitePlayerSuc, reply);
                }
                return true;
            }
            if (room.m_HostID != session.m_RoleID)
            {
                reply.PutString(NotHostTip);
                Send(stream, type == GameMsgType.MSG_C2S_ChangeAmusementRoomInfo ? GameMsgType.MSG_S2C_ChangeAmuseRoomInfoFail : type == GameMsgType.MSG_C2S_KickAmusementPlayer ? GameMsgType.MSG_S2C_AmuseKickPlayerFail : GameMsgType.MSG_S2C_AmusePromoteHostFail, reply);
                return true;
            }
            if (type == GameMsgType.MSG_C2S_ChangeAmusementRoomInfo)
            {
                room.m_Name = request.GetPerfixString();
                room.m_Password = request.GetPerfixString();
                TellRoom(room, GameMsgType.MSG_S2C_ChangeAmuseRoomInfoSuc, (body, pwd) =>
                {
                    body.PutString(room.m_Name);
                    body.PutString(pwd);
                    body.PutBool(room.m_Password.Length > 0);
                });
                return true;
            }
            uint guestID = request.GetUInt();
            Session guest = room.m_Guests.Find(other => other.m_RoleID == guestID);
            if (guest == null)
            {
                return false;
            }
            if (type == GameMsgType.MSG_C2S_KickAmusementPlayer)
            {
                reply.PutByte(KickedQuit);
                reply.PutUInt(session.m_RoleID);
                reply.PutByte((byte)RoomQuitToOther.Unknown);
                Tell(guest.m_Stream, GameMsgType.MSG_S2C_QuitAmuseRoomSuc, reply);
                LeaveRoom(guest);
                return true;
            }
            room.m_HostID = guestID;
            TellRoom(room, GameMsgType.MSG_S2C_AmusePromoteHostSuc, (body, pwd) =>
            {
                body.PutUInt(session.m_RoleID);
                body.PutUInt(guestID);
                body.PutString(pwd);
            });
            return true;
        }

        // Each guest of the room hears it; only the host is told the room's password.
        private static void TellRoom(Room room, GameMsgType type, Action<NetWriteBuffer, string> put)
        {
            foreach (Session guest in room.m_Guests)
            {
                NetWriteBuffer body = new NetWriteBuffer();
                put(body, guest.m_RoleID == room.m_HostID ? room.m_Password : string.Empty);
                Tell(guest.m_Stream, type, body);
            }
        }

        // A send from outside the session's own thread: its client may have gone, which does not end the sender.
        private static void Tell(Stream stream, GameMsgType type, NetWriteBuffer body)
        {
            try
            {
                Send(stream, type, body);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        // The accounts logged in at this moment are the player's friends.
        private void SendFriends(Session session, Stream stream)
        {
            NetWriteBuffer friends = new NetWriteBuffer();
            lock (m_Sessions)
            {
                List<Session> online = m_Sessions.FindAll(other => other != session && other.m_RoleID != 0);
                friends.PutUShort((ushort)online.Count);
                foreach (Session friend in online)
                {
                    friends.PutUInt(friend.m_RoleID);
                    friends.PutString(friend.m_Account);
                    friends.PutByte(friend.Sex);
                    // relation, called by, called to: none
                    friends.PutByte(0);
                    friends.PutByte(0);
                    friends.PutByte(0);
                    friends.PutBool(false);
                    friends.PutUShort(0);
                }
            }
            Send(stream, GameMsgType.MSG_S2C_GetFriendOnlineInfoReuslt, friends);
        }

        // Our team (the player) against the rival's (its one dancer), in the backroom's fight room.
        private static void StartFighting(Session session, Stream stream)
        {
            NetWriteBuffer fight = new NetWriteBuffer();
            fight.PutUInt(BackroomID);
            fight.PutUInt(session.m_RoleID);
            fight.PutUInt(RivalGroupID);
            fight.PutUShort(1);
            fight.PutUInt(session.m_RoleID);
            fight.PutByte(0);
            fight.PutUShort(1);
            fight.PutUInt(RivalRoleID);
            fight.PutByte(0);
            fight.PutUShort(2);
            fight.PutUInt(session.m_RoleID);
            fight.PutString(session.m_Account);
            fight.PutUInt(RivalRoleID);
            fight.PutString(RivalName);
            Tell(stream, GameMsgType.MSG_S2C_TShow_StartFighting, fight);
        }

        private static void PutGroup(Session session, NetWriteBuffer reply)
        {
            reply.PutUInt(session.m_RoleID);
            reply.PutString(session.GroupName);
            reply.PutUShort(1);
            reply.PutUShort(GroupBadge);
            reply.PutUShort(0);
            for (int i = 0; i < 3; i++)
            {
                reply.PutUInt(GroupResource);
            }
            for (int i = 0; i < 3; i++)
            {
                reply.PutUInt(GroupResource * 10);
            }
            reply.PutInt(0);
            reply.PutString(string.Empty);
            reply.PutString(string.Empty);
            reply.PutUInt(0);
            reply.PutUInt(0);
            reply.PutUShort(1);
            reply.PutUInt(session.m_RoleID);
            reply.PutString(session.m_Account);
            reply.PutByte((byte)TuanHuiPositionType.Tuanhuizhang);
            reply.PutUShort(0);
        }

        private static uint Now()
        {
            return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private static uint StageTime(Session session, int stage)
        {
            return session.m_ContestStart + (uint)stage * StageSeconds;
        }

        private static int Stage(Session session)
        {
            return (int)Math.Min((Now() - session.m_ContestStart) / StageSeconds, s_StageStates.Length - 1);
        }

        // The contest's groups (id, leader, badge): ours once signed up, and the rival; none has a score yet.
        private static void PutRankPage(Session session, uint page, uint count, uint maxMembers, NetWriteBuffer reply)
        {
            List<uint[]> groups = new List<uint[]>();
            if (session.m_SignedUp)
            {
                groups.Add(new uint[] { session.m_RoleID, session.m_RoleID, GroupBadge });
            }
            groups.Add(new uint[] { RivalGroupID, RivalRoleID, RivalBadge });
            reply.PutUInt(page);
            reply.PutUInt((uint)groups.Count);
            reply.PutUInt((uint)(groups.FindIndex(group => group[0] == session.m_RoleID) + 1));
            int first = (int)Math.Min(page * count, (uint)groups.Count);
            int rows = (int)Math.Min(count, (uint)(groups.Count - first));
            reply.PutUShort((ushort)rows);
            for (int i = first; i < first + rows; i++)
            {
                bool ours = groups[i][0] == session.m_RoleID;
                reply.PutUInt((uint)i + 1);
                reply.PutUInt(groups[i][0]);
                reply.PutString(ours ? session.GroupName : RivalGroupName);
                reply.PutUInt(groups[i][1]);
                reply.PutString(ours ? session.m_Account : RivalName);
                reply.PutByte(0);
                reply.PutUInt(1);
                reply.PutUShort((ushort)groups[i][2]);
                reply.PutByte(0);
                reply.PutUInt(0);
                reply.PutUShort((ushort)Math.Min(1, maxMembers));
                if (maxMembers > 0)
                {
                    reply.PutUInt(groups[i][1]);
                    reply.PutByte(0);
                }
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
