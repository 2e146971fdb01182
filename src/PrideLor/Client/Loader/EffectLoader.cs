/*
 * Wraps one AssetCache of GameObjects with the prefix Effect/, so effect art is loaded, fetched
 * and released by the same name.
 */
using System.Collections;
using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Effect art by name, from Resources/Effect.
    /// </summary>
    public static class EffectLoader
    {
        private static AssetCache<GameObject> s_Effects = new AssetCache<GameObject>("Effect/");

        public static void LoadEffectAsync(string strName, Callback<string> callback)
        {
            s_Effects.LoadAsync(strName, callback);
        }

        /// <summary>
        /// Load runs when the coroutine is first stepped, not when this method is called, and the
        /// iterator then ends at once.
        /// </summary>
        public static IEnumerator LoadEffectSync(string strName)
        {
            s_Effects.Load(strName);
            yield break;
        }

        public static GameObject GetEffectSource(string strName)
        {
            return s_Effects.Get(strName);
        }

        public static void ReleaseEffect(string strName, Callback<string> callback)
        {
            s_Effects.Release(strName, callback);
        }
    }
}
