namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The steps of the fairy land guide, in order; NONE when there is nothing to guide.
    /// </summary>
    public enum FairyGuideStep : byte
    {
        NONE = 0,
        OpenLevel,
        Challenge,
        CreateTeam,
        OpenStorage,
    }
}
