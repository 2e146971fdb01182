/*
 * Reads two uints off the buffer and stores neither, like HeartBeatMarkInfo.
 */
namespace PrideLor.Client.Network.Room
{
    public class HeartBeatTeamInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetUInt();
        }
    }
}
