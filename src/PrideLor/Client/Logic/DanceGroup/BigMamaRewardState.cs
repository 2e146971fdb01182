namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The boss reward: claimable or claimed.
    /// </summary>
    public enum BigMamaRewardState : byte
    {
        BigMama_ReadyReward = 1,
        BigMama_Rewaded = 2,
    }
}
