/*
 * Both methods have empty bodies, so clearing and per-frame updates change nothing.
 */
namespace PrideLor.Client.Logic.Experience
{
    public static class ExperienceData
    {
        public static void ClearData()
        {
        }

        public static void OnUpdate(float deltaTime)
        {
        }
    }
}
