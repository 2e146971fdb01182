namespace PrideLor.Client.Common
{
    /// <summary>
    /// The corner a tips bubble points to.
    /// </summary>
    public enum BubblePos
    {
        TL,
        TR,
        BL,
    }
}
