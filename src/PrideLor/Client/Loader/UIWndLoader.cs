/*
 * Loads and returns window textures through one AssetCache of Textures with the prefix UITexture/.
 * The load runs only when the iterator returned by LoadTexture is stepped.
 */
using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Textures that windows show, by name, from Resources/UITexture.
    /// </summary>
    public static class UIWndLoader
    {
        private static AssetCache<Texture> s_Textures = new AssetCache<Texture>("UITexture/");

        public static IEnumerator LoadTexture(string strName)
        {
            s_Textures.Load(strName);
            yield break;
        }

        public static Texture GetTexture(string strName)
        {
            return s_Textures.Get(strName);
        }
    }
}
