namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to a reward claim; the name after the underscore is the tips key of a failure.
    /// </summary>
    public enum ETShowGetRewardRes : byte
    {
        ETShowGetRewardRes_Succeed,
    }
}
