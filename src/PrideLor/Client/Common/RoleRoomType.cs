namespace PrideLor.Client.Common
{
    /// <summary>
    /// A room member's part: dancer or audience; sent as one byte.
    /// </summary>
    public enum RoleRoomType : byte
    {
        NoType,
        Dancer,
        Audience,
    }
}
