/*
 * Reads an int and then a byte, storing neither.
 */
namespace PrideLor.Client.Network.VIP
{
    public class UCVIPStateInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetInt();
            DataIn.GetByte();
        }
    }
}
