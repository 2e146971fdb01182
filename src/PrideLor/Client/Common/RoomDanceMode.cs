namespace PrideLor.Client.Common
{
    /// <summary>
    /// How a room dances: each for itself; sent as one byte.
    /// </summary>
    public enum RoomDanceMode : byte
    {
    }
}
