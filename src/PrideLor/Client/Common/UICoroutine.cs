using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// The lasting object that runs the windows' coroutines, so they go on while a window hides.
    /// </summary>
    public class UICoroutine : MonoBehaviour
    {
        public static UICoroutine uiCoroutine = null;

        public static void InitUICoroutine()
        {
            if (uiCoroutine == null)
            {
                GameObject go = new GameObject("UICoroutine");
                Object.DontDestroyOnLoad(go);
                uiCoroutine = go.AddComponent<UICoroutine>();
            }
        }
    }
}
