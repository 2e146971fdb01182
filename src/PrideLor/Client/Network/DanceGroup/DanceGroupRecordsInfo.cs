/*
 * Reads past one record, an unsigned int, a prefixed string, another int and another string, and
 * keeps none of them.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public class DanceGroupRecordsInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetPerfixString();
            DataIn.GetUInt();
            DataIn.GetPerfixString();
        }
    }
}
