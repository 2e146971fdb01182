namespace PrideLor.Client.Logic.Third
{
    /// <summary>
    /// The signed-in platform account: ids from the login request and the role's account and server.
    /// </summary>
    public static class ThirdData
    {
        public enum TencentPlatform
        {
            QQ = 1,
            WeChat,
        }

        public enum UserType : byte
        {
            Normal = 0,
            Tourist = 1,
        }

        public static string m_Pid = string.Empty;
        public static string m_Puid = string.Empty;
        public static string m_AccountName = string.Empty;
        public static string m_AccountId = string.Empty;
        public static string m_ServerId = string.Empty;
        public static int m_LastServerId;
        private static byte s_Adult;

        // Called each time the platform tells whether the player is an adult.
        public static PCallback m_AdultCallBk;

        public static byte Adult
        {
            get { return s_Adult; }
            set
            {
                s_Adult = value;
                if (m_AdultCallBk != null)
                {
                    m_AdultCallBk();
                }
            }
        }

        public static UserType CurUserType { get; private set; }

        /// <summary>
        /// The platform sends the user type as its number; anything else counts as a normal user.
        /// </summary>
        public static void SetUserType(string userType)
        {
            byte value;
            CurUserType = byte.TryParse(userType, out value) ? (UserType)value : UserType.Normal;
        }
    }
}
