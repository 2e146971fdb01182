namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// A member's post in the dance group, as the server sends it; 0 is a plain member.
    /// </summary>
    public enum TuanHuiPositionType : byte
    {
        Tuanhuizhang = 1,
        Fuhuizhang = 2,
    }
}
