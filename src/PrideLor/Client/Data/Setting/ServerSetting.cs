/*
 * Reads key and value text settings from Resources and picks out the server address, port and
 * download URL; SystemSetting uses the same parser.
 */
using System.Collections.Generic;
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
            foreach (KeyValuePair<string, string> pair in LoadSettingFile("Setting/ServerSetting"))
            {
                switch (pair.Key)
                {
                    case "ServerIP":
                        ServerIP = pair.Value;
                        break;
                    case "ServerPort":
                        // int.Parse throws on a value that is not a whole number; unknown keys are
                        // ignored.
                        ServerPort = int.Parse(pair.Value);
                        break;
                    case "WWWDownLoadUrl":
                        WWWDownLoadUrl = pair.Value;
                        break;
                }
            }
        }

        public static Dictionary<string, string> LoadSettingFile(string strPath)
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            // Resources.Load takes the path under a Resources folder without its extension; if the
            // file cannot be loaded, an error is logged and every setting keeps its default.
            TextAsset asset = Resources.Load(strPath) as TextAsset;
            if (asset == null)
            {
                Debug.LogError("ServerSetting, " + strPath + " is missing");
                return settings;
            }
            foreach (string line in asset.text.Split('\n'))
            {
                // Trim removes the carriage return left by Windows line endings, and splitting at
                // the first '=' only keeps any later '=' in the value, so a=b=c gives key a and
                // value b=c. Spaces around '=' stay part of the key or value, lines without '='
                // are skipped, and a later duplicate key wins.
                string[] pair = line.Trim().Split(new char[] { '=' }, 2);
                if (pair.Length == 2)
                {
                    settings[pair[0]] = pair[1];
                }
            }
            return settings;
        }
    }
}
