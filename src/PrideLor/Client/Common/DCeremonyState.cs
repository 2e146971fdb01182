namespace PrideLor.Client.Common
{
    /// <summary>
    /// A group ceremony's state as the server sends it; 1 is open for players to come in.
    /// </summary>
    public enum DCeremonyState
    {
        OpenState = 1,
    }
}
