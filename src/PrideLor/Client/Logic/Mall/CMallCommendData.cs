/*
 * Mall commend data entry point; DestroyData has an empty body.
 */
namespace PrideLor.Client.Logic.Mall
{
    public static class CMallCommendData
    {
        public static void DestroyData()
        {
        }
    }
}
