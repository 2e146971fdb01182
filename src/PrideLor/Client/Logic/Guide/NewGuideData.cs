using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Guide
{
    public static class NewGuideData
    {
        public static int m_GuideQuestState = 0;
        public static bool m_GuideBlocking = false;
        public static bool m_HasShowDialog = false;
        public static bool m_InShowDialog = false;
        public static NewGuideStep m_CurrentGuideStep = NewGuideStep.None;
        // The item type the guide quest is about, e.g. the cloth to try on in the bag.
        public static uint m_GuideQuestParam = 0;
        public static bool m_IsTryOnCloth = false;
        // '|'-separated boy and girl values of the guide quest.
        public static string m_GuideQuestParam2 = string.Empty;
        public static bool m_NeedShowEndDialog = false;

        public static void ClearNewGuideStep()
        {
            m_GuideQuestState = 0;
            m_GuideBlocking = false;
            m_HasShowDialog = false;
            m_InShowDialog = false;
            m_CurrentGuideStep = NewGuideStep.None;
        }

        /// <summary>
        /// Shows the guide quest's opening in the quest window, once per guide step.
        /// </summary>
        public static void ShowQuestStartDialog()
        {
            m_HasShowDialog = true;
            m_InShowDialog = true;
            UIMgr.ShowUISync(UIFlag.ui_quest);
        }

        /// <summary>
        /// Shows the guide quest's ending in the quest window.
        /// </summary>
        public static void ShowQuestEndDialog()
        {
            m_HasShowDialog = true;
            m_InShowDialog = true;
            UIMgr.ShowUISync(UIFlag.ui_quest);
        }
    }
}
