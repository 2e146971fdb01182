namespace PrideLor.Client.Common
{
    /// <summary>
    /// Where a player goes on leaving a wedding room; sent as one byte.
    /// </summary>
    public enum EWeddingRoomQuitTo : byte
    {
    }
}
