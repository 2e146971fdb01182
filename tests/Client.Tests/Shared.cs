/*
 * Holds the helpers the client tests build on. Wire writes message bodies field by field, runs
 * them through the messages' own encode and decode, and reaches NetworkMgr's observer list and
 * UIMgr's windows through reflection; Fields sets private serialized fields in the same way.
 * FakeUnityLogic is registered as the program's IUnityLogic and records every call, returning
 * players, scene behaviours or windows where tests need them. Steps runs engine frames until a
 * condition holds, or captures log lines. Loopback stands up a local server, connects NetworkMgr
 * to it, exchanges raw frames, and waits for the disconnect on Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Encodes and decodes messages as the server and NetworkMgr would, and reaches the windows and observers the program holds.
    /// </summary>
    static class Wire
    {
        public static NetReadBuffer Encode(GameMsgBase msg)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            // Fails the test if the message reports it could not encode, then hands the bytes back
            // as a read buffer, as the receiving side would see them.
            Xunit.Assert.True(msg.doEncode(body));
            return new NetReadBuffer(body.ToArray());
        }

        public static NetReadBuffer Read(NetWriteBuffer body)
        {
            return new NetReadBuffer(body.ToArray());
        }

        public static NetWriteBuffer Body(params object[] fields)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            foreach (object field in fields)
            {
                // Each field is written by its runtime type, so a boxed int literal is written as
                // an int, not a byte; anything that is not byte, bool, ushort, int or uint is cast
                // to string, and any other type throws InvalidCastException.
                if (field is byte) body.PutByte((byte)field);
                else if (field is bool) body.PutBool((bool)field);
                else if (field is ushort) body.PutUShort((ushort)field);
                else if (field is int) body.PutInt((int)field);
                else if (field is uint) body.PutUInt((uint)field);
                else body.PutString((string)field);
            }
            return body;
        }

        public static T Decode<T>(NetWriteBuffer body) where T : GameMsgBase, new()
        {
            T msg = new T();
            Assert.True(msg.doDecode(Read(body)));
            return msg;
        }

        public static T Decode<T>(params object[] fields) where T : GameMsgBase, new()
        {
            return Decode<T>(Body(fields));
        }

        public static T Receive<T>(NetMsgObserver observer, NetWriteBuffer body) where T : GameMsgBase, new()
        {
            T msg = Decode<T>(body);
            // ProcessMsg must return true for the message the test delivers.
            Assert.True(observer.ProcessMsg(msg));
            return msg;
        }

        public static T Receive<T>(NetMsgObserver observer, params object[] fields) where T : GameMsgBase, new()
        {
            return Receive<T>(observer, Body(fields));
        }

        public static NetMsgObserver ObserverOf(NetMonoBehaviour script)
        {
            return (NetMsgObserver)typeof(NetMonoBehaviour).GetProperty("NetObserver", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
        }

        public static List<NetMsgObserver> Observers
        {
            get { return (List<NetMsgObserver>)typeof(NetworkMgr).GetField("s_Observers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
        }

        public static void Deliver(NetMonoBehaviour script, GameMsgBase msg)
        {
            Assert.True(ObserverOf(script).ProcessMsg(msg));
        }

        public static T Window<T>(UIFlag flag) where T : UIWnd
        {
            Dictionary<UIFlag, UIWnd> windows = (Dictionary<UIFlag, UIWnd>)typeof(UIMgr).GetField("s_Windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The indexer throws KeyNotFoundException when no window for the flag has been created
            // yet.
            return (T)windows[flag];
        }
    }

    /// <summary>
    /// Stands in for the engine-side logic: records each call with its arguments, builds players (on the object given, if any),
    /// gives the ceremony scenes' behaviours and, when asked, opens windows through UIMgr.
    /// </summary>
    public class FakeUnityLogic : DispatchProxy
    {
        public List<KeyValuePair<string, object[]>> m_Calls = new List<KeyValuePair<string, object[]>>();
        public List<BriefAttr> m_Built = new List<BriefAttr>();
        public GameObject m_Scene;
        public object m_ShownData;
        public bool m_bOpenWindows;

        public static FakeUnityLogic Register(bool openWindows = false)
        {
            // DispatchProxy.Create builds a type that derives from FakeUnityLogic, implements
            // IUnityLogic and routes every call into Invoke; casting through object reaches this
            // instance's fields.
            IUnityLogic logic = Create<IUnityLogic, FakeUnityLogic>();
            CommonLogicData.RegisteredUnityLogic(logic);
            FakeUnityLogic fake = (FakeUnityLogic)(object)logic;
            fake.m_bOpenWindows = openWindows;
            return fake;
        }

        public List<string> Names
        {
            get { return m_Calls.ConvertAll(c => c.Key); }
        }

        public object[] Last(string name)
        {
            return m_Calls.Last(c => c.Key == name).Value;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            m_Calls.Add(new KeyValuePair<string, object[]>(method.Name, args));
            if (method.Name == "CreateRoleLogic")
            {
                BriefAttr attr = args.OfType<BriefAttr>().First();
                m_Built.Add(attr);
                // A GameObject passed as the first argument is reused as the player's host;
                // otherwise a new one named after the role is made.
                GameObject host = args[0] as GameObject ?? new GameObject(attr.m_strRoleName);
                PlayerBase player = host.AddComponent<PlayerBase>();
                player.RoleAttr = new PlayerAttr { RoleID = attr.m_nRoleID, IsBoy = attr.m_bIsBoy };
                return player;
            }
            if (method.Name == "AddCompent")
            {
                // All scene behaviours share one lazily made object, and a repeated call returns
                // the component already there instead of adding another.
                m_Scene = m_Scene ?? new GameObject("scene");
                if ((ScenceType)args[0] == ScenceType.CeremonyOut_Scene)
                {
                    return m_Scene.GetComponent<OutScene>() ?? m_Scene.AddComponent<OutScene>();
                }
                return m_Scene.GetComponent<InScene>() ?? m_Scene.AddComponent<InScene>();
            }
            if (method.Name == "ShowUISync")
            {
                // The shown data is kept even when windows stay closed, so tests can check what
                // would have been shown.
                m_ShownData = args[1];
                if (m_bOpenWindows)
                {
                    UIMgr.ShowUISync((UIFlag)args[0], args[1]);
                }
            }
            if (method.Name == "ShowUIAsync" && m_bOpenWindows)
            {
                return UIMgr.ShowUIAsync((UIFlag)args[0], args[1]);
            }
            // Any other method that returns IEnumerator gets an empty enumerator, so coroutines
            // run through it finish at once; every other method returns null.
            return method.ReturnType == typeof(IEnumerator) ? new object[0].GetEnumerator() : null;
        }
    }

    static class Steps
    {
        // Engine frames until the condition holds.
        public static void Frames(Func<bool> until)
        {
            for (int i = 0; i < 1000 && !until(); i++)
            {
                // Allows up to 1000 frames of 0.02 s, sleeping 5 ms after each so work on other
                // threads can progress.
                EngineLoop.Step(0.02f);
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(until());
        }

        // The engine's log lines ("Type: text") while the action runs.
        public static List<string> Logged(Action action)
        {
            List<string> logged = new List<string>();
            Application.RegisterLogCallback((text, stackTrace, type) => logged.Add(type + ": " + text));
            action();
            // Passing null unregisters the callback, so later log lines are not collected.
            Application.RegisterLogCallback(null);
            return logged;
        }
    }

    // A loopback game server NetworkMgr is connected to for one test, and disconnected from after.
    sealed class Loopback : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back from LocalEndpoint once the
        /// listener has started.
        /// </summary>
        TcpListener m_Server = new TcpListener(IPAddress.Loopback, 0);
        TcpClient m_Client;
        BinaryReader m_Reader;

        public Loopback()
            : this(true)
        {
        }

        // Not connecting: only listens, the client connects by itself and Accept takes its connection.
        public Loopback(bool connecting)
        {
            NetworkMgr.InitNetwork();
            m_Server.Start();
            // NetworkMgr connects to whatever port ServerSetting holds, so the listener's port is
            // set before any send.
            ServerSetting.ServerPort = ((IPEndPoint)m_Server.LocalEndpoint).Port;
            if (!connecting)
            {
                return;
            }
            // A connect attempt an earlier test left running may answer first, and fail: ask again.
            bool connected = false;
            for (int attempt = 0; attempt < 3 && !connected; attempt++)
            {
                NetworkMgr.ProcessNetwork();
                // Sending any message makes NetworkMgr start a connect; the message is held until
                // login and read below.
                NetworkMgr.SendMsg(new GameMsg_C2S_TShow_RequestFightData());
                GAMEMSG_SYSTEM_connect connect = (GAMEMSG_SYSTEM_connect)Until(GameMsgType.MSG_SYSTEM_Connect);
                connected = connect.m_bSucceed;
            }
            Assert.True(connected);
            // Only after login is the held request written to the socket, so the server accepts
            // the connection and then reads exactly that frame.
            NetworkMgr.SendLoginMessage();
            Accept();
            Read(GameMsgType.MSG_C2S_TShow_RequestFightData);
        }

        public void Accept()
        {
            m_Client = m_Server.AcceptTcpClient();
            // A read that waits more than 5 seconds throws instead of blocking the test forever.
            m_Client.ReceiveTimeout = 5000;
            m_Reader = new BinaryReader(m_Client.GetStream());
        }

        public int Available
        {
            get { return m_Client.Available; }
        }

        public static GameMsgBase Until(GameMsgType type)
        {
            GameMsgBase seen = null;
            NetMsgObserver observer = new NetMsgObserver();
            observer.AddNetMsgProcessor(type, m => seen = m);
            NetworkMgr.AddObserver(observer);
            // Waits at most about 5 s in 5 ms steps; the temporary observer is removed before the
            // assert, whether or not the message came.
            for (int i = 0; i < 1000 && seen == null; i++)
            {
                NetworkMgr.ProcessNetwork();
                System.Threading.Thread.Sleep(5);
            }
            NetworkMgr.RemoveObserver(observer);
            Assert.NotNull(seen);
            return seen;
        }

        public NetReadBuffer Read(GameMsgType type)
        {
            ushort length = m_Reader.ReadUInt16();
            Assert.Equal((ushort)type, m_Reader.ReadUInt16());
            // The length prefix counts the 2-byte type, so the body is length - 2 bytes; for
            // example, a prefix of 7 means 5 body bytes.
            return new NetReadBuffer(m_Reader.ReadBytes(length - 2));
        }

        public void Send(GameMsgType type, params object[] fields)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            foreach (object field in fields)
            {
                // Fields must be boxed uint or byte; anything else, an int literal included, fails
                // the unboxing cast to byte.
                if (field is uint) body.PutUInt((uint)field);
                else body.PutByte((byte)field);
            }
            Write(type, body);
            // Returns only once NetworkMgr has delivered a message of that type, so the test sees
            // its effect as soon as this returns.
            Until(type);
        }

        public void Write(GameMsgType type, NetWriteBuffer body)
        {
            Write(m_Client.GetStream(), type, body);
        }

        // One frame at a socket: a client's request or a server's message.
        public static void Write(Stream stream, GameMsgType type, NetWriteBuffer body)
        {
            byte[] bytes = body.ToArray();
            // BitConverter uses the machine's byte order, which matches BinaryWriter's
            // little-endian frames on little-endian machines.
            stream.Write(BitConverter.GetBytes((ushort)(2 + bytes.Length)), 0, 2);
            stream.Write(BitConverter.GetBytes((ushort)type), 0, 2);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            m_Client.Close();
            m_Server.Stop();
            // Waits for the Disconnect, so the next test starts with NetworkMgr no longer
            // connected.
            Until(GameMsgType.MSG_SYSTEM_Disconnect);
        }
    }

    /// <summary>
    /// Sets a script's serialized field, as a scene or prefab would.
    /// </summary>
    static class Fields
    {
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly, together with the loop over BaseType, finds private fields
                // declared on a base class, which a lookup on the derived type alone would miss.
                FieldInfo info = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(field);
        }
    }
}
