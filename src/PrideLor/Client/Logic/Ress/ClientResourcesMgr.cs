/*
 * Tracks two loading flags that together say whether the required client resources are ready.
 * InitGameLoader clears both; LoadClientResource runs LoadUIResource and then LoadCommonUI in that
 * order, stepping each by hand so callers drive one coroutine. LoadCommonUI instantiates
 * UI/CommonUI only the first time after a reset, and LoadUIResource only sets its flag.
 */
using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Logic.Ress
{
    /// <summary>
    /// The loaders read each asset from Resources on its first use; the shared UI templates (CommonUI) are made once.
    /// </summary>
    public static class ClientResourcesMgr
    {
        private static bool s_bUIResourceLoaded;
        private static bool s_bCommonUILoaded;

        public static bool AlreadyInitRequiredRes
        {
            get { return s_bUIResourceLoaded && s_bCommonUILoaded; }
        }

        public static void InitGameLoader()
        {
            // After this reset a later LoadCommonUI instantiates CommonUI again, even if an
            // earlier copy still exists.
            s_bUIResourceLoaded = false;
            s_bCommonUILoaded = false;
        }

        public static IEnumerator LoadUIResource()
        {
            s_bUIResourceLoaded = true;
            yield break;
        }

        public static IEnumerator LoadCommonUI()
        {
            if (!s_bCommonUILoaded)
            {
                Object.Instantiate(Resources.Load("UI/CommonUI"));
            }
            s_bCommonUILoaded = true;
            yield break;
        }

        public static IEnumerator LoadClientResource()
        {
            IEnumerator itor = LoadUIResource();
            while (itor.MoveNext())
            {
                yield return null;
            }
            itor = LoadCommonUI();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }
}
