namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The answer to buying fairy land challenge times.
    /// </summary>
    public enum FairyBugChallengeRes : byte
    {
        NotEnoughMoney = 2,
    }
}
