namespace PrideLor.Client.Common
{
    /// <summary>
    /// Rewards given as an amount rather than an item.
    /// </summary>
    public enum ItemNumerical_Type : byte
    {
        Contribution,
    }
}
