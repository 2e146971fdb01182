namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// The logged-in role's attributes as the server last sent them, until the session ends.
    /// </summary>
    public static class RoleData
    {
        public static PlayerAttr m_MainRoleAttr = null;

        public static void ClearCache()
        {
            m_MainRoleAttr = null;
        }
    }
}
