namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// Which way a guide arrow points; None shows no arrow.
    /// </summary>
    public enum GuideArrowDir
    {
        None,
        Desc,
        Left,
        Right,
        Up,
        Down,
        R2L,
        T2B,
        B2T,
    }
}
