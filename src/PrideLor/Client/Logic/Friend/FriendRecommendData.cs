/*
 * Static hooks for clearing friend-recommend data and ticking its cooldown; both bodies are empty.
 */
namespace PrideLor.Client.Logic.Friend
{
    public static class FriendRecommendData
    {
        public static void ClearFriendRecommendData()
        {
        }

        public static void UpdateCDTime(float deltaTime)
        {
        }
    }
}
