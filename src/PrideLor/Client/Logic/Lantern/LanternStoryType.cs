namespace PrideLor.Client.Logic.Lantern
{
    /// <summary>
    /// The kind of a lantern story, as the server numbers it.
    /// </summary>
    public enum LanternStoryType : byte
    {
        ST_ZoneStory = 1,
    }
}
