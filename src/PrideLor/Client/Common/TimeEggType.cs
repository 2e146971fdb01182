namespace PrideLor.Client.Common
{
    /// <summary>
    /// How a time capsule is opened, numbered as OpenEggType.
    /// </summary>
    public enum TimeEggType : byte
    {
        ALONE = OpenEggType.OpenAlone,
    }
}
