using UnityEngine;

namespace PrideLor.Client.Logic.Prefab
{
    /// <summary>
    /// The shared pieces of UI made on first use from Resources/Prefab and kept for the session.
    /// </summary>
    public class DynamicPrefabMgr
    {
        private static DynamicPrefabMgr s_Instance = null;

        private FunctionGuideCtrl m_FunctionGuide = null;

        public static DynamicPrefabMgr Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new DynamicPrefabMgr();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// Null when the prefab is not there.
        /// </summary>
        public FunctionGuideCtrl FunctionGuide
        {
            get
            {
                if (m_FunctionGuide == null)
                {
                    GameObject prefab = Resources.Load("Prefab/FunctionGuide") as GameObject;
                    if (prefab != null)
                    {
                        m_FunctionGuide = ((GameObject)Object.Instantiate(prefab)).GetComponent<FunctionGuideCtrl>();
                    }
                }
                return m_FunctionGuide;
            }
        }
    }
}
