using System.Collections;
using System.Collections.Generic;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The animation sets of the scenes that are in memory, by scene name.
    /// </summary>
    public static class AnimationLoader
    {
        public static List<string> s_LoadedSceneAnimations = new List<string>();

        public static void ClearGuideSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("Guide");
        }

        public static void ClearRoomSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("Room");
        }

        public static void ClearStageSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("Stage");
        }

        public static void ClearStudioSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("Studio");
        }

        public static void ClearWeddingOutSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("WeddingOut");
        }

        public static void ClearCeremonyOutSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("CeremonyOut");
        }

        public static IEnumerator LoadCeremonyOutSceneAnimation()
        {
            if (!s_LoadedSceneAnimations.Contains("CeremonyOut"))
            {
                s_LoadedSceneAnimations.Add("CeremonyOut");
            }
            yield break;
        }
    }
}
