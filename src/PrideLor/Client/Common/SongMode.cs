namespace PrideLor.Client.Common
{
    /// <summary>
    /// How a song is danced; sent as one byte.
    /// </summary>
    public enum SongMode : byte
    {
        Osu,
    }
}
