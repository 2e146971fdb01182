/*
 * Quest states as sent in one byte: accepted is 1 and completed is 2.
 */
namespace PrideLor.Client.Network.Quest
{
    public enum EnumQuestState : byte
    {
        QuestAccepted = 1,
        QuestCompleted,
    }
}
