namespace PrideLor.Client.Logic.Guide
{
    public static class NewGuideData
    {
        public static int m_GuideQuestState = 0;
        public static bool m_GuideBlocking = false;
        public static bool m_HasShowDialog = false;

        public static void ClearNewGuideStep()
        {
            m_GuideQuestState = 0;
            m_GuideBlocking = false;
            m_HasShowDialog = false;
        }
    }
}
