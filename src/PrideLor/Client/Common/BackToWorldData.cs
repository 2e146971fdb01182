namespace PrideLor.Client.Common
{
    /// <summary>
    /// What to show on the way back to the world: a tip, who kicked the player out, and a second window after the building's.
    /// </summary>
    public class BackToWorldData
    {
        public string m_strTips = string.Empty;
        public BigMamaSwitchInfo m_SecondFlagToWorld = null;
        // Who sent the player back (0: nobody; the tip is shown in a plain box).
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
        public bool m_bIsVIP = false;
        public int m_nVIPLevel = 0;
    }
}
