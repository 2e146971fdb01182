namespace PrideLor.Client.Common
{
    /// <summary>
    /// The kind of room a player is in; sent as one byte.
    /// </summary>
    public enum CreateRoomType : byte
    {
        Fairy = 11,
        BigMama,
        Challenge,
    }
}
