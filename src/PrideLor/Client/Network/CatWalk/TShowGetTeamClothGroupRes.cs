namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of asking for teams' cloth groups.
    /// </summary>
    public enum TShowGetTeamClothGroupRes : byte
    {
        Success,
    }
}
