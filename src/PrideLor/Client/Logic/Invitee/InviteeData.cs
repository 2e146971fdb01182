/*
 * One invitation: the room and its SongMode, the inviter's name, a role id, and a VIP flag and
 * level.
 */
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Invitee
{
    public class InviteeData
    {
        public uint RoomID { get; set; }

        public SongMode SongMode { get; set; }

        public string InviterName { get; set; }

        public uint RoleId { get; set; }

        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
    }
}
