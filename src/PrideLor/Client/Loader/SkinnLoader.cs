using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The default skins in memory, by name.
    /// </summary>
    public static class SkinnLoader
    {
        private static Dictionary<string, GameObject> s_Loaded = new Dictionary<string, GameObject>();

        public static void releasedefaultSkins()
        {
            s_Loaded.Clear();
        }
    }
}
