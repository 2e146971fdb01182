/*
 * Return codes stored as a ushort, where Success has the value 0.
 */
namespace PrideLor.Client.Network
{
    public enum MsgReCode : ushort
    {
        Success,
    }
}
