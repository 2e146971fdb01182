namespace PrideLor.Client.Common
{
    /// <summary>
    /// The set of moves a player shows in the current scene.
    /// </summary>
    public enum PlayerStyleType : byte
    {
        None,
        World,
        Guide,
    }
}
