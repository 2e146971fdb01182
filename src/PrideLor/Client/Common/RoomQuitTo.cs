namespace PrideLor.Client.Common
{
    /// <summary>
    /// Where a player goes on leaving a group (catwalk) amusement room.
    /// </summary>
    public enum RoomQuitTo : byte
    {
        CatWalkBackStage,
        RQ_WORLD,
    }
}
