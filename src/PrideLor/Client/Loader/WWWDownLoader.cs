using System.Collections.Generic;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The resource downloads waiting to run, by path.
    /// </summary>
    public static class WWWDownLoader
    {
        public static List<string> m_ListDownLoad = new List<string>();

        public static void StopAll()
        {
            m_ListDownLoad.Clear();
        }
    }
}
