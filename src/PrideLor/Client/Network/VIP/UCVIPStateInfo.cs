namespace PrideLor.Client.Network.VIP
{
    public class UCVIPStateInfo
    {
        public int mLevel;
        public byte mStatus;

        public void doDecode(NetReadBuffer DataIn)
        {
            mLevel = DataIn.GetInt();
            mStatus = DataIn.GetByte();
        }
    }
}
