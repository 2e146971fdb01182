/*
 * Static entry point for clearing the activeness caches; the call holds no state to reset.
 */
namespace PrideLor.Client.Logic.Activeness
{
    public static class ActivenessData
    {
        public static void ClearActivenessAllCache()
        {
        }
    }
}
