using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The bone prefabs in memory, by name.
    /// </summary>
    public static class BoneLoader
    {
        private static Dictionary<string, GameObject> s_Loaded = new Dictionary<string, GameObject>();

        public static void RelaeseAllBone()
        {
            s_Loaded.Clear();
        }
    }
}
