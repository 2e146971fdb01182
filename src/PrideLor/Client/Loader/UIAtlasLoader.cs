using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// UI atlases by name from Resources/Atlas, loaded on first use and kept until released.
    /// </summary>
    public static class UIAtlasLoader
    {
        private static Dictionary<string, UIAtlas> s_Atlases = new Dictionary<string, UIAtlas>();

        /// <summary>
        /// Null when the atlas is not there.
        /// </summary>
        public static UIAtlas GetUIAtlas(string strName)
        {
            UIAtlas atlas;
            if (!s_Atlases.TryGetValue(strName, out atlas))
            {
                GameObject go = Resources.Load("Atlas/" + strName) as GameObject;
                atlas = go != null ? go.GetComponent<UIAtlas>() : null;
                s_Atlases[strName] = atlas;
            }
            return atlas;
        }

        public static IEnumerator LoadUIAtlasAsync(string strName)
        {
            GetUIAtlas(strName);
            yield break;
        }

        public static void ReleaseUIAtlas(string strName)
        {
            s_Atlases.Remove(strName);
        }

        public static void ReleaseAllAtlas()
        {
            s_Atlases.Clear();
        }
    }
}
