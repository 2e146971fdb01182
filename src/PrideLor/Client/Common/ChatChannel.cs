namespace PrideLor.Client.Common
{
    /// <summary>
    /// The chat channels; sent as one byte.
    /// </summary>
    public enum ChatChannel : byte
    {
        System,
        Lobby,
        Private,
        Guild,
        DanceGroup = Guild,
        SmallHorn,
        BigHorn,
        AntiAddiction,
    }
}
