namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// How far the current guide quest is; from State_Completed on, only its close arrow shows.
    /// </summary>
    public enum GuideQuestState : uint
    {
        State_Completed = 4,
    }
}
