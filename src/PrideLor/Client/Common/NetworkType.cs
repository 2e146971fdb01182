namespace PrideLor.Client.Common
{
    /// <summary>
    /// The phone's network as the platform reports it, by number.
    /// </summary>
    public enum NetworkType
    {
        _Wifi = 1,
    }
}
