/*
 * Reads one buff entry, a ushort and then a uint, from the reader and keeps neither value.
 */
namespace PrideLor.Client.Network.Player
{
    public class BuffData
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUShort();
            DataIn.GetUInt();
        }
    }
}
