using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The activities the server has told about: the gift-code event (null until told) and the pending exchange-seal rewards.
    /// </summary>
    public static class AllActivityData
    {
        public static CDKeyInfo m_CDKeyInfo = null;

        public static ExchangeSealInfo m_ExchangeSealInfo = new ExchangeSealInfo();
    }
}
