namespace PrideLor.Client.Common
{
    /// <summary>
    /// What a player did that may advance an active quest.
    /// </summary>
    public enum ActiveQuestType : uint
    {
        FunctionOpen = 1,
    }
}
