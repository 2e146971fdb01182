/*
 * Object position data entry point; ClearPositionData has an empty body.
 */
namespace PrideLor.Client.Logic.ObjectPosition
{
    public static class ObjectPositionData
    {
        public static void ClearPositionData()
        {
        }
    }
}
