namespace PrideLor.Client.Common
{
    /// <summary>
    /// How a player is set up for the scene it is in.
    /// </summary>
    public enum PlayerStyleType
    {
        None,
        World,
        Guide,
    }
}
