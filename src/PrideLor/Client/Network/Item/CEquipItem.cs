namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// An item that is worn on a cloth slot.
    /// </summary>
    public class CEquipItem : CItemBase
    {
    }
}
