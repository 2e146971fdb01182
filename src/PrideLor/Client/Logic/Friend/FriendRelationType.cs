/*
 * Byte-sized friend relation kind whose only value is None.
 */
namespace PrideLor.Client.Logic.Friend
{
    public enum FriendRelationType : byte
    {
        None,
    }
}
