using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Art by name from a Resources folder, kept while referenced; art that is not there loads as null.
    /// </summary>
    public class AssetCache<T> where T : Object
    {
        private string m_strFolder;
        private Dictionary<string, T> m_DicAsset = new Dictionary<string, T>();
        private Dictionary<string, int> m_DicRefCount = new Dictionary<string, int>();
        private Dictionary<string, List<Callback<string>>> m_DicWaiting = new Dictionary<string, List<Callback<string>>>();

        public AssetCache(string strFolder)
        {
            m_strFolder = strFolder;
        }

        /// <summary>
        /// Takes a reference; the first one loads the art.
        /// </summary>
        public void Load(string strName)
        {
            int count;
            m_DicRefCount.TryGetValue(strName, out count);
            if (count == 0)
            {
                m_DicAsset[strName] = Resources.Load(m_strFolder + strName) as T;
            }
            m_DicRefCount[strName] = count + 1;
        }

        /// <summary>
        /// Takes a reference; the callback gets the name on the next frame unless it is released first.
        /// </summary>
        public void LoadAsync(string strName, Callback<string> callback)
        {
            Load(strName);
            List<Callback<string>> waiting;
            if (!m_DicWaiting.TryGetValue(strName, out waiting))
            {
                waiting = new List<Callback<string>>();
                m_DicWaiting[strName] = waiting;
                MainCoroutine.InitMainCoroutine();
                MainCoroutine.mainCoroutine.StartCoroutine(CallBackLater(strName));
            }
            waiting.Add(callback);
        }

        private IEnumerator CallBackLater(string strName)
        {
            yield return null;
            List<Callback<string>> waiting = m_DicWaiting[strName];
            m_DicWaiting.Remove(strName);
            foreach (Callback<string> callback in waiting)
            {
                callback(strName);
            }
        }

        public T Get(string strName)
        {
            T asset;
            return m_DicAsset.TryGetValue(strName, out asset) ? asset : null;
        }

        /// <summary>
        /// Drops a reference and the callback still waiting for it; the last one frees the art.
        /// </summary>
        public void Release(string strName, Callback<string> callback)
        {
            List<Callback<string>> waiting;
            if (callback != null && m_DicWaiting.TryGetValue(strName, out waiting))
            {
                waiting.Remove(callback);
            }
            int count;
            if (!m_DicRefCount.TryGetValue(strName, out count))
            {
                return;
            }
            if (count > 1)
            {
                m_DicRefCount[strName] = count - 1;
            }
            else
            {
                m_DicRefCount.Remove(strName);
                m_DicAsset.Remove(strName);
            }
        }
    }
}
