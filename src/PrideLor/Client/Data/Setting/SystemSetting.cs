/*
 * Answers on-or-off switches from a settings file that is loaded on the first query and kept for
 * the life of the program.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The client's switches, read from Resources/Setting/SystemSetting ("key=value" lines).
    /// </summary>
    public static class SystemSetting
    {
        private static Dictionary<string, string> s_Settings = null;

        public static bool IsWWWDownLoadOpen
        {
            // Only the exact value 1 means on; a missing key, an unloadable file or any other
            // value reads as off.
            get { return GetSetting("WWWDownLoadOpen") == "1"; }
        }

        public static bool IsOpenCharge()
        {
            return GetSetting("OpenCharge") == "1";
        }

        public static bool IsLogFile()
        {
            return GetSetting("LogFile") == "1";
        }

        public static bool IsShowFrame()
        {
            return GetSetting("ShowFrame") == "1";
        }

        private static string GetSetting(string strKey)
        {
            if (s_Settings == null)
            {
                // The file is loaded once, so later edits to it are not picked up.
                s_Settings = ServerSetting.LoadSettingFile("Setting/SystemSetting");
            }
            string strValue;
            return s_Settings.TryGetValue(strKey, out strValue) ? strValue : string.Empty;
        }
    }
}
