namespace PrideLor.Client.Common
{
    /// <summary>
    /// The window to open, with its data, once the world scene is back.
    /// </summary>
    public class BigMamaSwitchInfo
    {
        private UIFlag m_NextUIFlag;
        private object m_ExData;

        public BigMamaSwitchInfo(UIFlag nextUIFlag, object exData)
        {
            m_NextUIFlag = nextUIFlag;
            m_ExData = exData;
        }

        public UIFlag NextUIFlag
        {
            get { return m_NextUIFlag; }
        }

        public object ExData
        {
            get { return m_ExData; }
        }
    }
}
