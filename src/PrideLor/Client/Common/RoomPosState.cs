namespace PrideLor.Client.Common
{
    /// <summary>
    /// Whether a room seat can be taken; sent as one byte.
    /// </summary>
    public enum RoomPosState : byte
    {
        Open,
    }
}
