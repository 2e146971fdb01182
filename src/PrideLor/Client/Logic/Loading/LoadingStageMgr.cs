/*
 * A lazily made single instance keeps one LoadingStage object that survives scene loads:
 * ShowLoadingStage creates it if missing and finishes at once, and OnDestroyUI destroys it. The
 * object stays up across scenes until OnDestroyUI runs.
 */
using System.Collections;
using UnityEngine;

namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The screen shown while a match stage loads; it lasts until OnDestroyUI.
    /// </summary>
    public class LoadingStageMgr
    {
        private static LoadingStageMgr s_Instance = null;

        private GameObject m_LoadingStageUI = null;

        public static LoadingStageMgr Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new LoadingStageMgr();
                }
                return s_Instance;
            }
        }

        public IEnumerator ShowLoadingStage()
        {
            // A second show while one is up reuses the same object instead of making another.
            if (m_LoadingStageUI == null)
            {
                m_LoadingStageUI = new GameObject("LoadingStage");
                Object.DontDestroyOnLoad(m_LoadingStageUI);
            }
            yield break;
        }

        public void OnDestroyUI()
        {
            if (m_LoadingStageUI != null)
            {
                Object.Destroy(m_LoadingStageUI);
                // Clearing the field lets a later ShowLoadingStage build a new object.
                m_LoadingStageUI = null;
            }
        }
    }
}
