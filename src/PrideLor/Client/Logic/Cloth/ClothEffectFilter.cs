namespace PrideLor.Client.Logic.Cloth
{
    /// <summary>
    /// Which clothes a cloth effect picker lists.
    /// </summary>
    public enum ClothEffectFilter
    {
        Hair,
        Coat,
        Pant,
        Shoes,
        Suit,
    }
}
