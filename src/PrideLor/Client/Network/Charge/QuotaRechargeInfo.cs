namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// One fixed-amount recharge: its id, the amount to pay and the mcoin it gives.
    /// </summary>
    public class QuotaRechargeInfo
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetUInt();
            DataIn.GetUInt();
        }
    }
}
