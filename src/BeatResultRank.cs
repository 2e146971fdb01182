/// <summary>
/// How well one beat was hit, worst to best; None is a beat with no rating.
/// </summary>
public enum BeatResultRank : byte
{
    None,
    Miss,
    Bad,
    Cool,
    Good,
    Perfect,
}
