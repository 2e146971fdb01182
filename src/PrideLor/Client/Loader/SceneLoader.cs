using System.Collections;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Loads the stage scenes; the engine stand-in has no scene files, so the name is what is kept.
    /// </summary>
    public static class SceneLoader
    {
        public static string s_StageSceneName = string.Empty;

        public static IEnumerator LoadStageScene(string sceneName)
        {
            s_StageSceneName = sceneName;
            yield break;
        }
    }
}
