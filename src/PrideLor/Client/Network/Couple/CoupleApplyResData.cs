namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// What the couple accept window shows: a proposal to the main player, or the answer to the main player's own.
    /// </summary>
    public class CoupleApplyResData
    {
        public bool m_IsResult;
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
        public bool m_IsAgree;
        public string m_Reason = string.Empty;
    }
}
