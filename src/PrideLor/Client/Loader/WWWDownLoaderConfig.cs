/*
 * Keeps, for each config file, two maps of resource name to version: one read from the client's
 * saved files and one from data the server sent. From these it works out which resources need
 * fetching. CheckResVersion must run after both sides are parsed in order to fill the update set.
 * UpdateClientRes, called by the downloader after each success, raises the client's version to the
 * server's, removes the name from the set and rewrites the client config file. CheckResNeedUpdate
 * reports names only while IsDownLoadOpen is set.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using PrideLor.Client.Common;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The client's and the server's resource versions, by config file; a config line is "name version".
    /// </summary>
    public static class WWWDownLoaderConfig
    {
        public static bool IsDownLoadOpen = false;
        public static bool HasParseClientConfig = false;
        public static bool HasParseServerConfig = false;

        /// <summary>
        /// The outer key is the config file name and the inner key is the resource name; the same
        /// resource may appear in several files.
        /// </summary>
        private static Dictionary<string, Dictionary<string, int>> s_ClientConfigs = new Dictionary<string, Dictionary<string, int>>();
        private static Dictionary<string, Dictionary<string, int>> s_ServerConfigs = new Dictionary<string, Dictionary<string, int>>();
        private static HashSet<string> s_NeedUpdate = new HashSet<string>();

        public static void ParseClientResourcesConfig(string strDir, string strFileName)
        {
            using (StreamReader sr = new StreamReader(strDir + strFileName, CommonFunc.GetCharsetEncoding()))
            {
                // Parsing the same file name again replaces its whole map.
                s_ClientConfigs[strFileName] = ParseConfig(sr.ReadToEnd());
            }
        }

        public static void ParseServerResourcesConfig(string strFileName, string strData)
        {
            s_ServerConfigs[strFileName] = ParseConfig(strData);
        }

        /// <summary>
        /// Notes every resource whose server version is newer than the client's.
        /// </summary>
        public static void CheckResVersion()
        {
            // Cleared first, so the set reflects only the configs parsed so far.
            s_NeedUpdate.Clear();
            foreach (KeyValuePair<string, Dictionary<string, int>> config in s_ServerConfigs)
            {
                Dictionary<string, int> clientConfig;
                // A config file the client lacks leaves clientConfig null, and then every resource
                // in that file counts as needing an update.
                s_ClientConfigs.TryGetValue(config.Key, out clientConfig);
                foreach (KeyValuePair<string, int> res in config.Value)
                {
                    int nClientVersion = 0;
                    // A resource is outdated when the client lacks it or has a lower version. For
                    // example, with server version 5, a client version of 3 adds it to the set,
                    // while 5 or 7 does not.
                    if (clientConfig == null || !clientConfig.TryGetValue(res.Key, out nClientVersion) || nClientVersion < res.Value)
                    {
                        s_NeedUpdate.Add(res.Key);
                    }
                }
            }
        }

        public static bool CheckResNeedUpdate(string strName)
        {
            // Returns false while IsDownLoadOpen is off, whatever CheckResVersion found.
            return IsDownLoadOpen && s_NeedUpdate.Contains(strName);
        }

        internal static bool HasClientRes(string strName)
        {
            // Searches every client config, so a name listed in any file counts.
            foreach (Dictionary<string, int> config in s_ClientConfigs.Values)
            {
                if (config.ContainsKey(strName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps a fetched config in the server version folder and records the server's version as the client's.
        /// </summary>
        internal static void UpdateClientRes(DownLoadPack pack)
        {
            string strName = pack.AssetInfo.m_strName;
            // Only config assets are written to disk, as files named after the resource in the
            // server version folder, replacing any existing file.
            if (pack.AssetInfo.m_AssetType == DownLoadAssetType.AssetConfig)
            {
                Directory.CreateDirectory(CommonValue.ServerVerDir);
                File.WriteAllBytes(CommonValue.ServerVerDir + strName, pack.AssetBytes);
            }
            // Every server config that lists the name is updated, each into its own client config,
            // which is created in memory if it is missing.
            foreach (KeyValuePair<string, Dictionary<string, int>> config in s_ServerConfigs)
            {
                int nVersion;
                if (config.Value.TryGetValue(strName, out nVersion))
                {
                    Dictionary<string, int> clientConfig;
                    if (!s_ClientConfigs.TryGetValue(config.Key, out clientConfig))
                    {
                        clientConfig = new Dictionary<string, int>();
                        s_ClientConfigs[config.Key] = clientConfig;
                    }
                    clientConfig[strName] = nVersion;
                    s_NeedUpdate.Remove(strName);
                    // The whole client config is rewritten for each match, so its file always
                    // mirrors the map.
                    SaveClientConfig(config.Key, clientConfig);
                }
            }
        }

        private static void SaveClientConfig(string strFileName, Dictionary<string, int> config)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, int> res in config)
            {
                // Writes one "name version" line per entry with a \n ending, the form ParseConfig
                // reads back. Entry order follows the dictionary.
                sb.Append(res.Key).Append(' ').Append(res.Value).Append('\n');
            }
            Directory.CreateDirectory(CommonValue.ClientVerDir);
            File.WriteAllText(CommonValue.ClientVerDir + strFileName, sb.ToString(), CommonFunc.GetCharsetEncoding());
        }

        private static Dictionary<string, int> ParseConfig(string strData)
        {
            Dictionary<string, int> config = new Dictionary<string, int>();
            // Splits on \n, and the field split below strips \r, so both \n and \r\n files parse.
            foreach (string line in strData.Split('\n'))
            {
                // Spaces and tabs both separate fields, and a run of them counts as one. For
                // example, "a.ab\t 12\r" gives the name a.ab and version 12.
                string[] parts = line.Split(new char[] { ' ', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
                int nVersion;
                // Lines that are not exactly a name and an integer are logged and skipped. Blank
                // lines give no parts and are skipped without a log. A repeated name keeps its
                // last version.
                if (parts.Length == 2 && int.TryParse(parts[1], out nVersion))
                {
                    config[parts[0]] = nVersion;
                }
                else if (parts.Length > 0)
                {
                    Debug.LogWarning("WWWDownLoaderConfig, bad line: " + line);
                }
            }
            return config;
        }
    }
}
