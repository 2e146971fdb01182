namespace PrideLor.Client.Logic.Couple
{
    /// <summary>
    /// The player the couple request window asks.
    /// </summary>
    public class CoupleApplyData
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
    }
}
