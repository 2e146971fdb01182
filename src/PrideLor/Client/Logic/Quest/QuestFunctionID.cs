namespace PrideLor.Client.Logic.Quest
{
    /// <summary>
    /// Functions whose use a quest can count, sent with "QuestFunction".
    /// </summary>
    public enum QuestFunctionID : uint
    {
        FirstShare = 1,
    }
}
