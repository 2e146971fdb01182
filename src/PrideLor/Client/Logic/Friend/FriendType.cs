namespace PrideLor.Client.Logic.Friend
{
    /// <summary>
    /// Where a selected player was picked from.
    /// </summary>
    public enum FriendType
    {
        ChatContent,
        NearPlayerList,
    }
}
