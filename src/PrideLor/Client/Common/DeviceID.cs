namespace PrideLor.Client.Common
{
    /// <summary>
    /// The devices a scene item's DeviceID names that the room window treats apart, numbered as AmusementDevice.
    /// </summary>
    public enum DeviceID
    {
        AmusementMachine = AmusementDevice.FanMaiJi,
        TimeEgg = AmusementDevice.ShiGuangDan,
    }
}
