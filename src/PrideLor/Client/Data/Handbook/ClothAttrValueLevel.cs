namespace PrideLor.Client.Data.Handbook
{
    /// <summary>
    /// An attribute value's grade; the values are the level IDs of the handbook's level table.
    /// </summary>
    public enum ClothAttrValueLevel : byte
    {
        SSS,
    }
}
