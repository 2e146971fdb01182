namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// The seven colours of a cloth effect suit; values start at 1.
    /// </summary>
    public enum ClothEffectSevenColorType : byte
    {
        Red = 1,
        Orange,
        Yellow,
        Green,
        Cyan,
        Blue,
        Purple,
    }
}
