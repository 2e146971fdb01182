/*
 * Reads two uints off the buffer and stores neither.
 */
namespace PrideLor.Client.Network.Room
{
    public class PlayerHotInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetUInt();
        }
    }
}
