namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The room styles of Data/AmusementStyle, sent as a room's title.
    /// </summary>
    public enum AmusementStyleCfgEnum : byte
    {
        ASC_Theme1 = 1,
    }
}
