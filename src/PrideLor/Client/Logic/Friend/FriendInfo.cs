/*
 * Holds one player's id, name, sex, VIP flag and level, and relation type. SetFriendMsgInfo
 * overwrites all six from a FriendMsgInfo.
 */
using PrideLor.Client.Network.Friend;

namespace PrideLor.Client.Logic.Friend
{
    /// <summary>
    /// A player the friend options act on.
    /// </summary>
    public class FriendInfo
    {
        public uint m_nRoleID;
        /// <summary>
        /// Starts empty rather than null until a message sets it.
        /// </summary>
        public string m_strRoleName = string.Empty;
        public byte m_nSex;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
        public byte m_bRelationType;

        public void SetFriendMsgInfo(FriendMsgInfo info)
        {
            m_nRoleID = info.m_nRoleID;
            m_strRoleName = info.m_strName;
            m_nSex = info.m_nSex;
            m_bRelationType = info.m_nRelationType;
            m_bIsVIP = info.m_bIsVIP;
            m_nVIPLevel = info.m_nVIPLevel;
        }
    }
}
