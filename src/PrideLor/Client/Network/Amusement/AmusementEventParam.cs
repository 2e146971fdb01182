namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The state of an amusement room event that the server notifies.
    /// </summary>
    public abstract class AmusementEventParam
    {
    }
}
