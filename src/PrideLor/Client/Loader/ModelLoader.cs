using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The model prefabs in memory, by name.
    /// </summary>
    public static class ModelLoader
    {
        private static Dictionary<string, GameObject> s_Loaded = new Dictionary<string, GameObject>();

        public static void ReleaseAllModel()
        {
            s_Loaded.Clear();
        }
    }
}
