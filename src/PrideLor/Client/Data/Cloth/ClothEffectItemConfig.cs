namespace PrideLor.Client.Data.Cloth
{
    /// <summary>
    /// One item a cloth effect costs: its id, count and valid time (-1 for ever).
    /// </summary>
    public class ClothEffectItemConfig
    {
        public uint ItemID { get; set; }
        public ushort ItemCount { get; set; }
        public int ValidTime { get; set; }
    }
}
