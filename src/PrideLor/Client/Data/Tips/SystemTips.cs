using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Data.Tips
{
    /// <summary>
    /// The tips texts by key ("key=text" lines of Data/SystemTips); a text takes its arguments as {1}, {2} ...
    /// </summary>
    public static class SystemTips
    {
        private static Dictionary<string, string> s_Tips;

        public static string GetTipsContent(string key)
        {
            if (s_Tips == null)
            {
                s_Tips = new Dictionary<string, string>();
                TextAsset asset = Resources.Load("Data/SystemTips") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        string[] pair = line.TrimEnd('\r').Split(new char[] { '=' }, 2);
                        if (pair.Length == 2)
                        {
                            s_Tips[pair[0]] = pair[1];
                        }
                    }
                }
            }
            string content;
            return s_Tips.TryGetValue(key, out content) ? content : key;
        }

        public static string GetTipsContent(string key, params string[] args)
        {
            return string.Format(GetTipsContent(key), args);
        }
    }
}
