using System;
using UnityEngine;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The server addresses, read from Resources/Setting/ServerSetting ("key=value" lines).
    /// </summary>
    public static class ServerSetting
    {
        public static string ServerIP = string.Empty;
        public static int ServerPort;
        public static string WWWDownLoadUrl = string.Empty;

        public static void LoadServerSetting()
        {
            TextAsset asset = Resources.Load("Setting/ServerSetting") as TextAsset;
            if (asset == null)
            {
                Debug.LogError("ServerSetting, Setting/ServerSetting is missing");
                return;
            }
            foreach (string line in asset.text.Split('\n'))
            {
                string[] pair = line.Trim().Split(new char[] { '=' }, 2);
                if (pair.Length < 2)
                {
                    continue;
                }
                switch (pair[0])
                {
                    case "ServerIP":
                        ServerIP = pair[1];
                        break;
                    case "ServerPort":
                        ServerPort = int.Parse(pair[1]);
                        break;
                    case "WWWDownLoadUrl":
                        WWWDownLoadUrl = pair[1];
                        break;
                }
            }
        }
    }
}
