/*
 * Static hooks for clearing special-mall data and ticking its cooldown; both bodies are empty.
 */
namespace PrideLor.Client.Logic.Mall
{
    public static class MallSpecialData
    {
        public static void ClearMallSpecialData()
        {
        }

        public static void UpdateCDTime(float deltaTime)
        {
        }
    }
}
