namespace PrideLor.Client.Common
{
    /// <summary>
    /// The phone's network as the platform reports it, by number.
    /// </summary>
    public enum NetworkType
    {
        _None = 0,
        _Wifi = 1,
        _Mobile = 2,
    }
}
