using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Loads a stage scene: the previous scene's root goes and the new scene's root, with its scene behaviour, comes.
    /// </summary>
    public static class SceneLoader
    {
        public static IEnumerator LoadStageScene(string sceneName)
        {
            if (CSceneBehaviour.Current != null)
            {
                Object.Destroy(CSceneBehaviour.Current.gameObject);
            }
            new GameObject(sceneName).AddComponent<CSceneBehaviour>();
            yield return null;
        }
    }
}
