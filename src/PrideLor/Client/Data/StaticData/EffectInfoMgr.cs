namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The effect tables of the static data.
    /// </summary>
    public class EffectInfoMgr
    {
        public static ClothEffectStaticDataMgr m_ClothEffectStaticDataMgr = new ClothEffectStaticDataMgr();
    }
}
