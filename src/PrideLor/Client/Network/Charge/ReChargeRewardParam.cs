namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// One level of the continuous recharge: the level and the amount it needs.
    /// </summary>
    public class ReChargeRewardParam
    {
        public uint m_nLevel;
        public uint m_nRechargeNum;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nLevel = DataIn.GetUInt();
            m_nRechargeNum = DataIn.GetUInt();
        }
    }
}
