namespace PrideLor.Client.Common
{
    /// <summary>
    /// What to show on the way back to the world: a tip, and a second window after the building's.
    /// </summary>
    public class BackToWorldData
    {
        public string m_strTips = string.Empty;
        public BigMamaSwitchInfo m_SecondFlagToWorld = null;
    }
}
