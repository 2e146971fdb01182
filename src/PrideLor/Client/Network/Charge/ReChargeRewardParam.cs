namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// One level of the continuous recharge: the level and the amount it needs.
    /// </summary>
    public class ReChargeRewardParam
    {
        public void doDecode(NetReadBuffer DataIn)
        {
            DataIn.GetUInt();
            DataIn.GetUInt();
        }
    }
}
