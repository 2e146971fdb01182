namespace PrideLor.Client.Data.Item
{
    /// <summary>
    /// The kind of an item type, as the item static data gives it.
    /// </summary>
    public enum ItemClass : byte
    {
        Other,
        Cloth,
        Badge,
        WeddingRing,
        EffectSeal,
    }
}
