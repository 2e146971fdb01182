/*
 * Ways of leaving a room, stored as a byte, with only normal quitting.
 */
namespace PrideLor.Client.Common
{
    public enum RoomQuitType : byte
    {
        RQT_Normal,
    }
}
