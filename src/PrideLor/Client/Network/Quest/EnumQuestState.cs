namespace PrideLor.Client.Network.Quest
{
    public enum EnumQuestState : byte
    {
        QuestNone,
        QuestAccepted,
        QuestCompleted,
    }
}
