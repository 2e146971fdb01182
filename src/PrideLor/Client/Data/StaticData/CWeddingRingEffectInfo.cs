namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The effect a wedding ring item shows over its wearer's name.
    /// </summary>
    public class CWeddingRingEffectInfo
    {
        public string m_RingEffectName = string.Empty;
    }
}
