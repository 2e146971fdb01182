namespace PrideLor.Client.Common
{
    /// <summary>
    /// A song's difficulty; sent as one byte.
    /// </summary>
    public enum SongLevel : byte
    {
        None,
    }
}
