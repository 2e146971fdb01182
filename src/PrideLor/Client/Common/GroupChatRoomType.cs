namespace PrideLor.Client.Common
{
    /// <summary>
    /// The kinds of group rooms a player can try to enter.
    /// </summary>
    public enum GroupChatRoomType
    {
        GroupChatRoomType_TShowBback = 1,
    }
}
