namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The fairy land rank lists: this season and the last one.
    /// </summary>
    public enum DanceGroupFairyRankType : byte
    {
        CurScore = 0,
        LastScore = 1,
    }
}
