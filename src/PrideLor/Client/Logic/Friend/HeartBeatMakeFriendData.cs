/*
 * Plain data on one friend: id, name, sex byte, VIP flag and VIP level.
 */
namespace PrideLor.Client.Logic.Friend
{
    public class HeartBeatMakeFriendData
    {
        public uint m_FriendID;
        public string m_FriendName = string.Empty;
        public byte m_FriendSex;
        public bool m_IsVip;
        public ushort m_VipLev;
    }
}
