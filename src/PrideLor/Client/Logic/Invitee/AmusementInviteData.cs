namespace PrideLor.Client.Logic.Invitee
{
    /// <summary>
    /// An invite into an amusement room: the room and the inviter.
    /// </summary>
    public class AmusementInviteData
    {
        public uint m_RoomID;
        public string m_RoomName = string.Empty;
        public uint m_RoleID;
        public string m_RoleName = string.Empty;
        public bool m_IsVIP;
        public ushort m_VIPLevel;
    }
}
