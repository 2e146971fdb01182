namespace PrideLor.Client.Logic.Room
{
    /// <summary>
    /// A dancer's place in the room: who it is and the seat it dances at.
    /// </summary>
    public class RoomRoleInfo
    {
        public uint RoleID { get; set; }

        public int RolePos { get; set; }
    }
}
