namespace PrideLor.Client.Common
{
    /// <summary>
    /// Whether a room dances each for itself or in teams; sent as one byte.
    /// </summary>
    public enum RoomDanceMode : byte
    {
        Single,
    }
}
