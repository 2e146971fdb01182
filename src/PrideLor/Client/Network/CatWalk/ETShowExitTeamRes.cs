namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to a catwalk request; the name after the underscore is the tips key of a failure.
    /// </summary>
    public enum ETShowExitTeamRes : byte
    {
        ETShowExitTeamRes_Succeed,
    }
}
