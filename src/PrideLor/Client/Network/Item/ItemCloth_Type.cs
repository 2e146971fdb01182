namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A cloth slot; its values are the cloth positions of the item static data.
    /// </summary>
    public enum ItemCloth_Type
    {
        ItemCloth_Type_Begin = 0,
        ItemCloth_Type_Hair = 1,
        ItemCloth_Type_Body = 2,
        ItemCloth_Type_Suit = 3,
        ItemCloth_Type_Leg = 4,
        ItemCloth_Type_Feet = 5,
    }
}
