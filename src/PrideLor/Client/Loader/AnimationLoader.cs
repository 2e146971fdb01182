/*
 * Tracks which scenes' animation sets count as loaded, as a list of scene names. Each Load method
 * adds its scene name once, through LoadSceneAnimation, as a coroutine that finishes within its
 * first step. Each Clear method removes its one name. The list is public and shared, so other code
 * may read or change it directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The animation sets of the scenes that are in memory, by scene name.
    /// </summary>
    public static class AnimationLoader
    {
        /// <summary>
        /// Each scene name appears at most once, because LoadSceneAnimation checks Contains before
        /// adding. List.Remove of a name that is not present does nothing, so calling Clear for a
        /// scene that was never loaded just returns.
        /// </summary>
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

        /// <summary>
        /// Returns the iterator without running it. The name is added only once the caller steps
        /// the iterator, for example through StartCoroutine or MoveNext.
        /// </summary>
        public static IEnumerator LoadCeremonyOutSceneAnimation()
        {
            return LoadSceneAnimation("CeremonyOut");
        }

        public static void ClearDanceAnimation()
        {
            s_LoadedSceneAnimations.Remove("Dance");
        }

        public static void ClearWorldSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("World");
        }

        public static void ClearStudioGroupAnimation()
        {
            s_LoadedSceneAnimations.Remove("StudioGroup");
        }

        public static void ClearStudioSingleAnimation()
        {
            s_LoadedSceneAnimations.Remove("StudioSingle");
        }

        public static void ClearRoleCreateAnimation()
        {
            s_LoadedSceneAnimations.Remove("RoleCreate");
        }

        public static void ClearHandbookPoseAnimation()
        {
            s_LoadedSceneAnimations.Remove("HandbookPose");
        }

        public static void ClearBigMamaSceneAnimation()
        {
            s_LoadedSceneAnimations.Remove("BigMama");
        }

        public static IEnumerator LoadBigMamaSceneAnimation()
        {
            return LoadSceneAnimation("BigMama");
        }

        public static IEnumerator LoadRoomSceneAnimation()
        {
            return LoadSceneAnimation("Room");
        }

        public static IEnumerator LoadWeddingOutSceneAnimation()
        {
            return LoadSceneAnimation("WeddingOut");
        }

        /// <summary>
        /// The body runs on the first MoveNext: it adds the name if it is absent and then ends at
        /// yield break, so the coroutine completes within that first step.
        /// </summary>
        private static IEnumerator LoadSceneAnimation(string strScene)
        {
            if (!s_LoadedSceneAnimations.Contains(strScene))
            {
                s_LoadedSceneAnimations.Add(strScene);
            }
            yield break;
        }
    }
}
