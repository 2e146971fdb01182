namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// A cloth slot; its values are the cloth positions of the item static data.
    /// </summary>
    public enum ItemCloth_Type
    {
    }
}
