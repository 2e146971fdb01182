namespace PrideLor.Client.Common
{
    /// <summary>
    /// Game functions a quest step can ask the player to use.
    /// </summary>
    public enum QuestFuncFlag : uint
    {
        UseClothGroup,
    }
}
