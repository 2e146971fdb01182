namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// A dance group badge effect: the effect art's name.
    /// </summary>
    public class CTuanhuiEffectInfo
    {
        public string m_name = string.Empty;
    }
}
