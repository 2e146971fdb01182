/*
 * Fresher quest data entry point; ClearFresherQuestData has an empty body.
 */
namespace PrideLor.Client.Logic.Quest
{
    public static class FresherQuestData
    {
        public static void ClearFresherQuestData()
        {
        }
    }
}
