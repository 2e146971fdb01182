namespace PrideLor.Client.Common
{
    /// <summary>
    /// Whom a player on a scene item may invite to it.
    /// </summary>
    public enum InviteType
    {
        NotAllow,
        All,
        Same,
        Opposite,
    }
}
