using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Loads a stage scene: the previous scene's root goes and the new scene's root, with its scene behaviour, comes;
    /// a scene whose scripts its callers look up has its objects in Resources/Scene.
    /// </summary>
    public static class SceneLoader
    {
        public static IEnumerator LoadStageScene(string sceneName)
        {
            if (CSceneBehaviour.Current != null)
            {
                Object.Destroy(CSceneBehaviour.Current.gameObject);
            }
            Object scene = Resources.Load("Scene/" + sceneName);
            GameObject root = scene != null ? (GameObject)Object.Instantiate(scene) : new GameObject();
            root.name = sceneName;
            root.AddComponent<CSceneBehaviour>();
            yield return null;
        }
    }
}
