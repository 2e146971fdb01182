namespace PrideLor.Client.Common.Messengers
{
    /// <summary>
    /// How a broadcast treats its listeners: a broadcast with no listener is no error, and listeners are not cleared.
    /// </summary>
    public enum MessengerMode
    {
        DONT_REQUIRE_LISTENER,
        DONT_CLEAR_MESSAGES,
    }
}
