// Stand-in for the phone platform SDK bridge (PPaymentLogic): the store's billing, which reports no purchase.
public static class PPaymentLogic
{
    private static string s_PaymentString = string.Empty;

    public static void SetPlatformPaymentStringTencent(string paymentString)
    {
        s_PaymentString = paymentString;
        UnityEngine.Debug.Log("PPaymentLogic, payment string " + s_PaymentString);
    }
}
