using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The player's own settings.
    /// </summary>
    public static class PlayerSetting
    {
        // The server's per-player switches, by SomePropType.
        public static Dictionary<byte, int> m_SomePlayerSetting = new Dictionary<byte, int>();

        // 0: ask before downloading on a network other than wifi.
        public static int AutoDownLoadNetWorkSetting { get; set; }

        public static bool OpenWorldMapGyro { get; set; }

        private static string LastServerFile
        {
            get { return Path.Combine(Application.persistentDataPath, "LastServerID.txt"); }
        }

        /// <summary>
        /// The server last played on, kept in a file so it outlasts the session; 0 if none.
        /// </summary>
        public static int LastServerID
        {
            get
            {
                int nServerID;
                return File.Exists(LastServerFile) && int.TryParse(File.ReadAllText(LastServerFile), out nServerID) ? nServerID : 0;
            }
            set
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(LastServerFile, value.ToString());
            }
        }
    }
}
