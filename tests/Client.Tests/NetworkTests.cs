/*
 * Runs NetworkMgr against a real loopback TcpListener and checks what both ends of the socket see.
 * Receiver appends every message of the types it listens to onto a list. Pump calls
 * NetworkMgr.ProcessNetwork until that list is long enough, and WriteFrame writes server frames in
 * the same layout the client sends. One test shows a request made before connecting held until
 * login and then sent, with server frames and the disconnect reaching observers in order. The
 * other shows a refused connect arriving as a failed Connect message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Login;
using Server;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    class Receiver : NetMonoBehaviour
    {
        public List<GameMsgBase> m_Received = new List<GameMsgBase>();

        public void Listen(params GameMsgType[] types)
        {
            foreach (GameMsgType type in types)
            {
                NetObserver.AddNetMsgProcessor(type, m_Received.Add);
            }
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection run one after another, so these tests never touch
    /// NetworkMgr's static state at the same time.
    /// </summary>
    [Collection("Network")]
    public class NetworkTests
    {
        static void Pump(Receiver receiver, int count)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Waits at most 10 seconds, polling every 5 ms; if time runs out, the assert fails
            // with the count actually reached.
            while (receiver.m_Received.Count < count && DateTime.Now < end)
            {
                NetworkMgr.ProcessNetwork();
                System.Threading.Thread.Sleep(5);
            }
            Assert.Equal(count, receiver.m_Received.Count);
        }

        static void WriteFrame(Stream stream, GameMsgType type, byte[] body)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            // Frame layout: a ushort length that counts the 2-byte type plus the body, then the
            // ushort type, then the body; BinaryWriter writes both little-endian.
            writer.Write((ushort)(2 + body.Length));
            writer.Write((ushort)type);
            writer.Write(body);
            writer.Flush();
        }

        [Fact]
        public void LoginIsHeldUntilConnectedAndServerMessagesReachObservers()
        {
            NetworkMgr.InitNetwork();
            Assert.Equal("127.0.0.1", ServerSetting.ServerIP);
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            ServerSetting.ServerPort = ((IPEndPoint)server.LocalEndpoint).Port;
            GameObject asleep = new GameObject("asleep");
            asleep.SetActive(false);
            // A Receiver added to an inactive GameObject is expected not to have its observer
            // registered with NetworkMgr.
            Assert.DoesNotContain(Wire.ObserverOf(asleep.AddComponent<Receiver>()), Wire.Observers);
            UnityEngine.Object.Destroy(asleep);
            Receiver receiver = new GameObject("net").AddComponent<Receiver>();
            receiver.Listen(GameMsgType.MSG_SYSTEM_Connect, GameMsgType.MSG_SYSTEM_Disconnect, GameMsgType.MSG_S2C_TShow_NotifyLoading);

            // Sent while no connection exists: this starts the connect, and the message must wait
            // for it rather than be lost.
            NetworkMgr.SendMsg(new GameMsg_C2S_TShow_SyncLoading { m_nFightRoomID = 9, m_nLoadingPercent = 40 });
            Pump(receiver, 1);
            Assert.True(((GAMEMSG_SYSTEM_connect)receiver.m_Received[0]).m_bSucceed);
            NetworkMgr.SendLoginMessage();

            using (TcpClient client = server.AcceptTcpClient())
            {
                BinaryReader reader = new BinaryReader(client.GetStream());
                // 7 = 2 for the type plus 5 for the body: a 4-byte uint room id and a 1-byte
                // percent.
                Assert.Equal(2 + 5, reader.ReadUInt16());
                Assert.Equal((ushort)GameMsgType.MSG_C2S_TShow_SyncLoading, reader.ReadUInt16());
                Assert.Equal(9u, reader.ReadUInt32());
                Assert.Equal(40, reader.ReadByte());

                // This two-byte body is too short for NotifyLoading's uint and byte, and the test
                // expects it to reach no observer: only the next frame raises the count to 2.
                WriteFrame(client.GetStream(), GameMsgType.MSG_S2C_TShow_NotifyLoading, new byte[] { 5, 0 });
                WriteFrame(client.GetStream(), GameMsgType.MSG_S2C_TShow_NotifyLoading, new byte[] { 5, 0, 0, 0, 80 });
                Pump(receiver, 2);
            }
            // Leaving the using block closes the accepted socket, which must surface as the third
            // message, a Disconnect.
            Pump(receiver, 3);
            server.Stop();

            GameMsg_S2C_TShow_NotifyLoading loading = (GameMsg_S2C_TShow_NotifyLoading)receiver.m_Received[1];
            Assert.Equal(5u, loading.m_nRoleID);
            Assert.Equal(80, loading.m_nLoadingPercent);
            Assert.Equal(GameMsgType.MSG_SYSTEM_Disconnect, receiver.m_Received[2].m_MsgType);
            UnityEngine.Object.Destroy(receiver.gameObject);
            Assert.DoesNotContain(Wire.ObserverOf(receiver), Wire.Observers);
        }

        [Fact]
        public void AFailedConnectArrivesAsAnUnsucceededConnectMessage()
        {
            NetworkMgr.InitNetwork();
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            // Taking a port from a listener and then stopping it leaves nothing listening there,
            // so the connect is refused.
            ServerSetting.ServerPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Receiver receiver = new GameObject("net").AddComponent<Receiver>();
            receiver.Listen(GameMsgType.MSG_SYSTEM_Connect);

            NetworkMgr.SendMsg(new GameMsg_C2S_TShow_GetRecordListCount());
            Pump(receiver, 1);

            Assert.False(((GAMEMSG_SYSTEM_connect)receiver.m_Received[0]).m_bSucceed);
            UnityEngine.Object.Destroy(receiver.gameObject);
        }
    }
}
