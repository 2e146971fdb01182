namespace PrideLor.Client.Common
{
    /// <summary>
    /// A kind of money: gold coins, M coins and bound M coins.
    /// </summary>
    public enum Money_Type : byte
    {
        None = 0,
        GoldCoin = 1,
        MB = 2,
        MBbind = 3,
    }
}
