/*
 * A lazily made single instance hands out shared UI controllers, each built the first time its
 * property is read and cached after that. FunctionGuide loads its prefab directly and stays null
 * when the prefab is missing; the others go through Make, which always returns a controller and
 * falls back to an empty object carrying the script. Since Unity objects compare equal to null
 * once destroyed, a destroyed controller is rebuilt on its next read.
 */
using UnityEngine;

namespace PrideLor.Client.Logic.Prefab
{
    /// <summary>
    /// The shared pieces of UI made on first use from Resources/Prefab and kept for the session.
    /// </summary>
    public class DynamicPrefabMgr
    {
        private static DynamicPrefabMgr s_Instance = null;

        /// <summary>
        /// Cached controllers; each stays null until its property is first read.
        /// </summary>
        private FunctionGuideCtrl m_FunctionGuide = null;
        private GuideArrowCtrl m_GuideArrow = null;
        private LoginUICtrl m_LoginUI = null;
        private LevelUpCtrl m_LevelUp = null;
        private DivorceNoticeCtrl m_DivorceNotice = null;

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
                // No fallback here: a missing prefab, or one without FunctionGuideCtrl, leaves the
                // field null, so every read tries again; the instance is neither renamed, hidden
                // nor kept across scene loads.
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

        public GuideArrowCtrl GuideArrow
        {
            // Lazy build through Make; the assignment inside the expression stores the new
            // controller before returning it.
            get { return m_GuideArrow != null ? m_GuideArrow : (m_GuideArrow = Make<GuideArrowCtrl>("GuideArrow")); }
        }

        public LoginUICtrl LoginUI
        {
            get { return m_LoginUI != null ? m_LoginUI : (m_LoginUI = Make<LoginUICtrl>("LoginUI")); }
        }

        public LevelUpCtrl LevelUp
        {
            get { return m_LevelUp != null ? m_LevelUp : (m_LevelUp = Make<LevelUpCtrl>("LevelUp")); }
        }

        public DivorceNoticeCtrl DivorceNotice
        {
            get { return m_DivorceNotice != null ? m_DivorceNotice : (m_DivorceNotice = Make<DivorceNoticeCtrl>("DivorceNotice")); }
        }

        /// <summary>
        /// From Resources/Prefab/name, or a bare object with the script when there is no prefab; hidden until used.
        /// </summary>
        private static T Make<T>(string strName) where T : MonoBehaviour
        {
            // Example: Make<LevelUpCtrl>("LevelUp") loads Prefab/LevelUp.
            GameObject prefab = Resources.Load("Prefab/" + strName) as GameObject;
            GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
            // Naming after the key replaces the "(Clone)" suffix Instantiate adds, and names the
            // bare fallback object too.
            go.name = strName;
            // Surviving scene loads is what keeps the cached field valid across scenes.
            Object.DontDestroyOnLoad(go);
            // Uses the script on the prefab root when present, else adds one, so even a bare
            // object yields a controller.
            T script = go.GetComponent<T>() ?? go.AddComponent<T>();
            // Hidden before it is returned; whoever shows it sets it active.
            go.SetActive(false);
            return script;
        }
    }
}
