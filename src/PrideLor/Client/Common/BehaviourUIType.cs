namespace PrideLor.Client.Common
{
    /// <summary>
    /// The controls an amusement device shows.
    /// </summary>
    public enum BehaviourUIType : byte
    {
        OnDeviceUI,
        OneShotAniUI,
    }
}
