/// <summary>
/// The count-down steps shown before a match's first beat.
/// </summary>
public enum MatchCountDown : byte
{
    Ready,
    Go,
}
