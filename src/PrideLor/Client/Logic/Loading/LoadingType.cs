/*
 * Byte-sized kinds of loading; the only one is TransferRoom.
 */
namespace PrideLor.Client.Logic.Loading
{
    public enum LoadingType : byte
    {
        TransferRoom,
    }
}
