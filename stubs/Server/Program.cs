// Stand-in for the game server: listens on 127.0.0.1 at the client's port and answers its requests.
using System;
using System.Threading;
using PrideLor.Client.Data.Setting;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (args.Length == 0 || !int.TryParse(args[0], out port))
            {
                ServerSetting.LoadServerSetting();
                port = ServerSetting.ServerPort;
            }
            GameServer server = new GameServer();
            server.Start(port);
            Console.WriteLine("server listening on 127.0.0.1:" + server.Port + "; type quit to stop");
            string line;
            while ((line = Console.ReadLine()) != "quit")
            {
                if (line == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            server.Stop();
        }
    }
}
