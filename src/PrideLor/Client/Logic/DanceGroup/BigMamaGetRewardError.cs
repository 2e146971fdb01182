namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The result of a boss reward claim.
    /// </summary>
    public enum BigMamaGetRewardError : byte
    {
        Result_Yes = 0,
    }
}
