using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// The lasting object that runs coroutines not owned by any window or scene.
    /// </summary>
    public class MainCoroutine : MonoBehaviour
    {
        public static MainCoroutine mainCoroutine = null;

        public static void InitMainCoroutine()
        {
            if (mainCoroutine == null)
            {
                GameObject go = new GameObject("MainCoroutine");
                Object.DontDestroyOnLoad(go);
                mainCoroutine = go.AddComponent<MainCoroutine>();
            }
        }
    }
}
