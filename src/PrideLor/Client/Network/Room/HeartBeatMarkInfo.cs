/*
 * Reads two uints off the buffer and stores neither of them.
 */
namespace PrideLor.Client.Network.Room
{
    public class HeartBeatMarkInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetUInt();
        }
    }
}
