namespace PrideLor.Client.Common
{
    /// <summary>
    /// The features the server can switch on or off.
    /// </summary>
    public enum FunctionSwitch
    {
        DanceGroupCeremony,
        NewDivorce,
        Vehicle,
        Recharge,
        LBS,
        Handbook,
        LuckyDraw,
        HideForIos,
        Goddess,
    }
}
