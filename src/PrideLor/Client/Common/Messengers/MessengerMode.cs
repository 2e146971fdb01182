namespace PrideLor.Client.Common.Messengers
{
    /// <summary>
    /// How a broadcast treats its event: whether a listener must be there, whether the event is kept on a clean-up.
    /// </summary>
    public enum MessengerMode
    {
        DONT_REQUIRE_LISTENER,
        DONT_CLEAR_MESSAGES,
    }
}
