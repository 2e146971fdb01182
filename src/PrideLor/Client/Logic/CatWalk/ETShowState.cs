namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// The contest state as the server sends it, one byte; CatWalkData maps it to a CatWalkTimeStage.
    /// </summary>
    public enum ETShowState : byte
    {
        ETShowState_None,
        ETShowState_SigningUp,
        ETShowState_Preparing,
        ETShowState_Entering,
        ETShowState_Fighting,
        ETShowState_End,
    }
}
