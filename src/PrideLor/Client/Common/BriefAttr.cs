namespace PrideLor.Client.Common
{
    /// <summary>
    /// What is needed to build a player: id, name and sex.
    /// </summary>
    public class BriefAttr
    {
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy = false;
    }
}
