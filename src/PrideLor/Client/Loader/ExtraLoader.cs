/*
 * Routes large texture requests through one AssetCache of Textures with the prefix Extra/. The
 * name given to load, get and release must therefore match.
 */
using System.Collections;
using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Large textures (window backgrounds) by name, from Resources/Extra.
    /// </summary>
    public static class ExtraLoader
    {
        private static AssetCache<Texture> s_Textures = new AssetCache<Texture>("Extra/");

        /// <summary>
        /// The load happens on the first step of the returned iterator; calling the method on its
        /// own loads nothing.
        /// </summary>
        public static IEnumerator LoadExtraTextureSync(string strName)
        {
            s_Textures.Load(strName);
            yield break;
        }

        public static Texture GetExtraTexture(string strName)
        {
            return s_Textures.Get(strName);
        }

        public static void ReleaseExtraTexture(string strName, Callback<string> callback)
        {
            s_Textures.Release(strName, callback);
        }
    }
}
