namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// A role's attributes as the server reports them.
    /// </summary>
    public class PlayerAttr
    {
        private bool m_bIsVIP;
        private int m_nVIPLevel;

        public bool IsVIP
        {
            get { return m_bIsVIP; }
            set { m_bIsVIP = value; }
        }

        public int VIPLevel
        {
            get { return m_nVIPLevel; }
            set { m_nVIPLevel = value; }
        }
    }
}
