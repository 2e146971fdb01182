/*
 * Byte-sized kinds of temporary friend: chat mate or play mate.
 */
namespace PrideLor.Client.Logic.Friend
{
    public enum FriendTempType : byte
    {
        ChatMate,
        PlayMate,
    }
}
