namespace PrideLor.Client.Common
{
    /// <summary>
    /// Names of the events broadcast through the Messenger.
    /// </summary>
    public static class GameMsgsInform
    {
        public const string ClothGroup_SelectGroup = "ClothGroup_SelectGroup";
        public const string ClothGroup_ChangeGroupName = "ClothGroup_ChangeGroupName";
        public const string QuestFunction = "QuestFunction";
    }
}
