/*
 * Serves icon textures through one AssetCache of Textures with the prefix Icon/. LoadTextureAsync
 * starts a load and calls back, GetTexture reads what the cache holds, and ReleaseTexture lets it
 * go, all by the same name.
 */
using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Icon textures by name, from Resources/Icon.
    /// </summary>
    public static class IconLoader
    {
        private static AssetCache<Texture> s_Icons = new AssetCache<Texture>("Icon/");

        public static void LoadTextureAsync(string strName, Callback<string> callback)
        {
            s_Icons.LoadAsync(strName, callback);
        }

        public static Texture GetTexture(string strName)
        {
            return s_Icons.Get(strName);
        }

        public static void ReleaseTexture(string strName, Callback<string> callback)
        {
            s_Icons.Release(strName, callback);
        }
    }
}
