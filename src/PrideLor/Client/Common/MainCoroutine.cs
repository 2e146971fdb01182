using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// A lasting object that runs coroutines for code that is not a script itself.
    /// </summary>
    public class MainCoroutine : MonoBehaviour
    {
        public static MainCoroutine mainCoroutine;

        public static void InitMainCoroutine()
        {
            if (mainCoroutine == null)
            {
                GameObject obj = new GameObject("MainCoroutine");
                DontDestroyOnLoad(obj);
                mainCoroutine = obj.AddComponent<MainCoroutine>();
            }
        }
    }
}
