// Stand-in for the phone platform SDK bridge (PCurrencyLogic): the store keeps the currencies the server allows.
public static class PCurrencyLogic
{
    private static string[] s_Currencys = new string[0];

    /// <summary>
    /// The list comes as "1-5-", each currency followed by '-'.
    /// </summary>
    public static void SetCurrencys(string currencys)
    {
        s_Currencys = currencys.Split(new char[] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);
        UnityEngine.Debug.Log("PCurrencyLogic, " + s_Currencys.Length + " currencies allowed");
    }
}
