namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The per-player switches in PlayerSetting.m_SomePlayerSetting.
    /// </summary>
    public enum SomePropType : byte
    {
        LBS,
    }
}
