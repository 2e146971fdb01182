/*
 * State of a live room, stored in a single byte.
 */
namespace PrideLor.Client.Logic.Room
{
    public enum LiveRoomStatus : byte
    {
        Normal,
        Ending,
    }
}
