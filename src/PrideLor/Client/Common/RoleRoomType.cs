namespace PrideLor.Client.Common
{
    /// <summary>
    /// A room member's part: a dancer; sent as one byte.
    /// </summary>
    public enum RoleRoomType : byte
    {
        NoType,
        Dancer,
    }
}
