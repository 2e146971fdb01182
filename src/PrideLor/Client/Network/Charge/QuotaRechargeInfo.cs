namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// One fixed-amount recharge: its id, the amount to pay and the mcoin it gives.
    /// </summary>
    public class QuotaRechargeInfo
    {
        public uint m_nQuotaID;
        public uint m_nAmount;
        public uint m_nMcoin;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nQuotaID = DataIn.GetUInt();
            m_nAmount = DataIn.GetUInt();
            m_nMcoin = DataIn.GetUInt();
        }
    }
}
