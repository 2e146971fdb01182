using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// UI atlases by name, from Resources/UIAtlas, kept while referenced.
    /// </summary>
    public static class UIAtlasLoader
    {
        private static AssetCache<GameObject> s_Atlases = new AssetCache<GameObject>("UIAtlas/");

        /// <summary>
        /// Null until the atlas is loaded, or when there is no such atlas.
        /// </summary>
        public static UIAtlas GetUIAtlas(string strName)
        {
            GameObject go = s_Atlases.Get(strName);
            return go != null ? go.GetComponent<UIAtlas>() : null;
        }

        public static IEnumerator LoadUIAtlasAsync(string strName)
        {
            s_Atlases.Load(strName);
            yield break;
        }

        public static void ReleaseUIAtlas(string strName)
        {
            s_Atlases.Release(strName, null);
        }
    }
}
