namespace PrideLor.Client.Data
{
    /// <summary>
    /// A dance group badge: the name of its picture.
    /// </summary>
    public class CTuanhuiBadgeInfo
    {
        public string m_spriteName = string.Empty;
    }
}
