namespace PrideLor.Client.Data.Cloth
{
    /// <summary>
    /// Static data of one cloth effect suit.
    /// </summary>
    public class ClothEffectSuitInfo
    {
    }
}
