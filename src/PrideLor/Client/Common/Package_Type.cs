namespace PrideLor.Client.Common
{
    /// <summary>
    /// The client package kind: not known yet, the small new-player package.
    /// </summary>
    public enum Package_Type : byte
    {
        Invalid,
        New,
    }
}
