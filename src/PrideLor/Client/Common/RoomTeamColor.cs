namespace PrideLor.Client.Common
{
    /// <summary>
    /// The team a dancer dances for in a team room; sent as one byte.
    /// </summary>
    public enum RoomTeamColor : byte
    {
    }
}
