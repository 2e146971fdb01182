/*
 * A byte-backed enum in which MallGoodType is 0 and GoodTypeEnd is 1.
 */
namespace PrideLor.Client.Network.Mall
{
    public enum EnumMallGoodType : byte
    {
        MallGoodType,
        GoodTypeEnd,
    }
}
