namespace PrideLor.Client.Logic.Friend
{
    /// <summary>
    /// A player the friend options act on.
    /// </summary>
    public class FriendInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public byte m_nSex;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
    }
}
