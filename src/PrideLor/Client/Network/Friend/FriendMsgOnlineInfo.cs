/*
 * Adds nothing to FriendMsgInfo, so it decodes exactly the same record.
 */
namespace PrideLor.Client.Network.Friend
{
    public class FriendMsgOnlineInfo : FriendMsgInfo
    {
    }
}
