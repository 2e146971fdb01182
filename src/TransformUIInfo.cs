using PrideLor.Client.Data.Item;

/// <summary>
/// One cloth effect transform as its list item shows it.
/// </summary>
public class TransformUIInfo
{
    public uint ClothEffectTransformID;
    public string TransformName = string.Empty;
    public CItemInfo ItemInfo;
    public CItemInfo SealItemInfo;
}
