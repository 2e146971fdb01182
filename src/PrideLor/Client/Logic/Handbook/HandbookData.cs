/*
 * Handbook data entry point; DestroyData has an empty body.
 */
namespace PrideLor.Client.Logic.Handbook
{
    public static class HandbookData
    {
        public static void DestroyData()
        {
        }
    }
}
