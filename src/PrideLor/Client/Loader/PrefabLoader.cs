/*
 * Loads, returns and releases prefabs through one AssetCache of GameObjects with the prefix
 * Prefab/, and can show the loading screen around a load.
 */
using System.Collections;
using PrideLor.Client.Logic.Loading;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Prefabs by name, from Resources/Prefab.
    /// </summary>
    public static class PrefabLoader
    {
        private static AssetCache<GameObject> s_Prefabs = new AssetCache<GameObject>("Prefab/");

        public static IEnumerator LoadPrefabSync(string strName, bool bShowLoading)
        {
            // The loading screen is shown and hidden within one step of the iterator, around a
            // Load call that does not yield. If Load throws, ShowLoading(false) is never reached.
            if (bShowLoading)
            {
                LoadingMgr.ShowLoading(true);
            }
            s_Prefabs.Load(strName);
            if (bShowLoading)
            {
                LoadingMgr.ShowLoading(false);
            }
            yield break;
        }

        public static Object GetPrefab(string strName)
        {
            return s_Prefabs.Get(strName);
        }

        public static void ReleasePrefab(string strName)
        {
            s_Prefabs.Release(strName, null);
        }
    }
}
