/*
 * Maps tips keys to texts, read once from Data/SystemTips, and formats those texts with arguments
 * from the caller.
 */
using System.Collections.Generic;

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
                foreach (string line in DataRowReader.Lines("Data/SystemTips"))
                {
                    // A limit of 2 splits at the first '=' only, so a text may itself contain '='.
                    // Lines without '=' are skipped, and a repeated key keeps its last text.
                    string[] pair = line.Split(new char[] { '=' }, 2);
                    if (pair.Length == 2)
                    {
                        s_Tips[pair[0]] = pair[1];
                    }
                }
            }
            string content;
            // An unknown key comes back as the key itself, so a missing tip shows its key instead
            // of failing.
            return s_Tips.TryGetValue(key, out content) ? content : key;
        }

        public static string GetTipsContent(string key, params string[] args)
        {
            // string.Format fills {0} with args[0], {1} with args[1] and so on. A placeholder with
            // no matching argument throws FormatException.
            return string.Format(GetTipsContent(key), args);
        }
    }
}
