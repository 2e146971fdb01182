namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// Whether the fairy land challenge has been started by the group.
    /// </summary>
    public enum FairyState : byte
    {
        NotStart = 0,
        Start = 1,
    }
}
