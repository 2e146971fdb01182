namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The answer to buying fairy land challenge times.
    /// </summary>
    public enum FairyBugChallengeRes : byte
    {
        Success = 0,
        HaveRemained = 1,
        NotEnoughMoney = 2,
    }
}
