/*
 * Cooldown tick hook for magic arrays; its body is empty.
 */
namespace PrideLor.Client.Logic.MagicArray
{
    public static class MagicArrayData
    {
        public static void UpdateCDTime(float deltaTime)
        {
        }
    }
}
