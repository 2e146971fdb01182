/*
 * Plain data for the friend accept UI: role id and name, m_CallBy and m_CallTo, VIP flag and
 * level, and m_bInsertMsgBox.
 */
namespace PrideLor.Client.Logic.Friend
{
    public class FriendUIAcceptData
    {
        public uint m_nRoleId;
        public string m_strRoleName = string.Empty;
        public byte m_CallBy;
        public byte m_CallTo;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
        public bool m_bInsertMsgBox;
    }
}
