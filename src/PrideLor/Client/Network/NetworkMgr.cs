/*
 * Manages one TCP connection to the game server. SendMsg frames and writes messages; when there is
 * no stream yet, it keeps the message and calls Connect, whose background thread connects and then
 * reads frames. ReceiveLoop turns each frame into a message using the creators InitNetwork
 * registered, and queues it. ProcessNetwork drains that queue on the main thread, tracks connect
 * and disconnect, and passes each message to every registered observer. InitNetwork must run
 * before any frame arrives, because CreateMsg reads s_MsgCreators.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using PrideLor.Client.Data.Setting;
using UnityEngine;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// The connection to the game server; received messages wait until ProcessNetwork hands them out on the main thread.
    /// </summary>
    public static class NetworkMgr
    {
        /// <summary>
        /// Filled once by InitNetwork, this maps each message type to a factory that returns a new,
        /// empty message of that type.
        /// </summary>
        private static Dictionary<GameMsgType, Func<GameMsgBase>> s_MsgCreators;
        private static List<NetMsgObserver> s_Observers = new List<NetMsgObserver>();
        /// <summary>
        /// Shared between the receive thread, which enqueues, and ProcessNetwork, which dequeues;
        /// every access takes a lock on it.
        /// </summary>
        private static Queue<GameMsgBase> s_RecvMsgs = new Queue<GameMsgBase>();
        private static NetworkStream s_Stream;
        /// <summary>
        /// Stays true from Connect until ProcessNetwork sees the connect message, so repeated
        /// unconnected SendMsg calls start only one connection attempt.
        /// </summary>
        private static bool s_bConnecting;
        /// <summary>
        /// Holds the message SendMsg kept while unconnected; a later call replaces an earlier one,
        /// so only the last message is kept.
        /// </summary>
        private static GameMsgBase s_LoginMsg;

        public static void InitNetwork()
        {
            // This runs on every call, while the creator table below is built only on the first
            // call.
            ServerSetting.LoadServerSetting();
            if (s_MsgCreators != null)
            {
                return;
            }
            s_MsgCreators = new Dictionary<GameMsgType, Func<GameMsgBase>>();
            foreach (Type type in typeof(GameMsgBase).Assembly.GetTypes())
            {
                // Only a public static CreateMsg that takes no arguments is matched.
                MethodInfo create = type.GetMethod("CreateMsg", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                if (create != null && typeof(GameMsgBase).IsAssignableFrom(type) && create.ReturnType == typeof(GameMsgBase))
                {
                    Func<GameMsgBase> creator = (Func<GameMsgBase>)Delegate.CreateDelegate(typeof(Func<GameMsgBase>), create);
                    // Each creator is called once to learn its type; if two classes report the
                    // same type, the one scanned later wins.
                    s_MsgCreators[creator().m_MsgType] = creator;
                }
            }
        }

        public static void AddObserver(NetMsgObserver observer)
        {
            // The lock is needed because ProcessNetwork copies the list under the same lock.
            lock (s_Observers)
            {
                s_Observers.Add(observer);
            }
        }

        public static void RemoveObserver(NetMsgObserver observer)
        {
            lock (s_Observers)
            {
                s_Observers.Remove(observer);
            }
        }

        /// <summary>
        /// With no connection, the message is held as the login request and sent once the connection succeeds.
        /// </summary>
        public static void SendMsg(GameMsgBase msg)
        {
            if (s_Stream == null)
            {
                // Any message already held is overwritten, so of several sends made before
                // connecting only the last one survives.
                s_LoginMsg = msg;
                if (!s_bConnecting)
                {
                    Connect();
                }
                return;
            }
            NetWriteBuffer body = new NetWriteBuffer();
            // If encoding returns false, the failure is logged, the message is dropped and nothing
            // is written.
            if (!msg.doEncode(body))
            {
                Debug.LogError("NetworkMgr SendMsg, encode failed: " + msg.m_MsgType);
                return;
            }
            byte[] bytes = body.ToArray();
            // Frame layout: a ushort length covering the type and the body, then the ushort type,
            // then the body; for a 10-byte body the frame is 14 bytes and its length field holds
            // 12.
            byte[] frame = new byte[4 + bytes.Length];
            BitConverter.GetBytes((ushort)(2 + bytes.Length)).CopyTo(frame, 0);
            BitConverter.GetBytes((ushort)msg.m_MsgType).CopyTo(frame, 2);
            bytes.CopyTo(frame, 4);
            try
            {
                s_Stream.Write(frame, 0, frame.Length);
            }
            catch (IOException ex)
            {
                // A failed write is only logged, so the message is lost and the caller is not
                // told.
                Debug.LogWarning("NetworkMgr SendMsg, " + ex.Message);
            }
        }

        public static void SendLoginMessage()
        {
            if (s_LoginMsg != null && s_Stream != null)
            {
                GameMsgBase loginMsg = s_LoginMsg;
                // The field is cleared before sending so the message goes out only once.
                s_LoginMsg = null;
                SendMsg(loginMsg);
            }
        }

        /// <summary>
        /// Returns as soon as the queue is empty; the lock is held only while dequeuing, so
        /// processors run without it and may enqueue or change observers.
        /// </summary>
        public static void ProcessNetwork()
        {
            while (true)
            {
                GameMsgBase msg;
                lock (s_RecvMsgs)
                {
                    if (s_RecvMsgs.Count == 0)
                    {
                        return;
                    }
                    msg = s_RecvMsgs.Dequeue();
                }
                if (msg.m_MsgType == GameMsgType.MSG_SYSTEM_Connect)
                {
                    // Clearing the flag lets the next unconnected SendMsg start a new attempt,
                    // whether this connect succeeded or not.
                    s_bConnecting = false;
                }
                if (msg.m_MsgType == GameMsgType.MSG_SYSTEM_Disconnect)
                {
                    // With the stream gone, the next SendMsg holds its message and connects again.
                    s_Stream = null;
                }
                NetMsgObserver[] observers;
                lock (s_Observers)
                {
                    // The list is copied so that observers added or removed by a processor do not
                    // change the list being walked.
                    observers = s_Observers.ToArray();
                }
                foreach (NetMsgObserver observer in observers)
                {
                    // Skips an observer that an earlier observer's processor removed while
                    // handling this same message.
                    if (s_Observers.Contains(observer))
                    {
                        observer.ProcessMsg(msg);
                    }
                }
            }
        }

        private static void Connect()
        {
            s_bConnecting = true;
            // The blocking connect and all reads run on a background thread, which does not keep
            // the process alive.
            TcpClient client = new TcpClient();
            Thread thread = new Thread(() => ReceiveLoop(client, ServerSetting.ServerIP, ServerSetting.ServerPort));
            thread.IsBackground = true;
            thread.Start();
        }

        private static void ReceiveLoop(TcpClient client, string ip, int port)
        {
            GAMEMSG_SYSTEM_connect connectMsg = new GAMEMSG_SYSTEM_connect();
            try
            {
                client.Connect(ip, port);
                // The stream is set before the connect message is queued, so by the time
                // ProcessNetwork sees a success, SendMsg can write.
                s_Stream = client.GetStream();
                connectMsg.m_bSucceed = true;
            }
            catch (SocketException ex)
            {
                Debug.LogWarning("NetworkMgr connect " + ip + ":" + port + " failed, " + ex.Message);
            }
            // The connect message is queued whether or not the connect succeeded, and m_bSucceed
            // tells observers which.
            Enqueue(connectMsg);
            if (!connectMsg.m_bSucceed)
            {
                // A failed connect ends the thread without queuing a disconnect message.
                return;
            }
            try
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                while (true)
                {
                    // Each frame starts with a ushort length that counts the type and the body;
                    // the loop stops on a short read or on a length under 2, which cannot hold a
                    // type.
                    ushort length = reader.ReadUInt16();
                    byte[] data = reader.ReadBytes(length);
                    if (data.Length < length || length < 2)
                    {
                        break;
                    }
                    GameMsgBase msg = CreateMsg(BitConverter.ToUInt16(data, 0), data);
                    // Unknown or undecodable messages are skipped; the frame was already read
                    // whole, so the next read starts at the next frame.
                    if (msg != null)
                    {
                        Enqueue(msg);
                    }
                }
            }
            catch (IOException)
            {
            }
            // Reached after a bad frame or an IOException, including EndOfStreamException when the
            // connection closes, and then the disconnect message is queued.
            client.Close();
            Enqueue(new GameMsgBase(GameMsgType.MSG_SYSTEM_Disconnect));
        }

        private static GameMsgBase CreateMsg(ushort msgType, byte[] data)
        {
            Func<GameMsgBase> creator;
            if (!s_MsgCreators.TryGetValue((GameMsgType)msgType, out creator))
            {
                Debug.LogWarning("NetworkMgr, no message class for type " + msgType);
                return null;
            }
            // The first two bytes are the type and the body is the rest; for example, a 12-byte
            // payload gives a 10-byte body.
            byte[] body = new byte[data.Length - 2];
            Array.Copy(data, 2, body, 0, body.Length);
            GameMsgBase msg = creator();
            try
            {
                // A read past the body's end throws EndOfStreamException, which is caught below;
                // both that case and a false return are logged and give null.
                if (msg.doDecode(new NetReadBuffer(body)))
                {
                    return msg;
                }
            }
            catch (EndOfStreamException)
            {
            }
            Debug.LogError("NetworkMgr, message " + msg.m_MsgType + " could not be decoded");
            return null;
        }

        private static void Enqueue(GameMsgBase msg)
        {
            lock (s_RecvMsgs)
            {
                s_RecvMsgs.Enqueue(msg);
            }
        }
    }
}
