namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// The contest's stages in time order; slot n of CatWalkData's tick list is the start of stage n.
    /// </summary>
    public enum CatWalkTimeStage : byte
    {
        None,
        SigningUp,
        Matching,
        Preparing,
        Entering,
        Challenging,
        End,
        COUNT,
        // The server's name for the challenge stage.
        Fighting = Challenging,
    }
}
