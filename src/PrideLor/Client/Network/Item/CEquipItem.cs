namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// An item that is worn on a cloth slot, with the cloth effect it carries.
    /// </summary>
    public class CEquipItem : CItemBase
    {
        public uint m_EffectId;
    }
}
