namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// An item-collecting reward: how many of the activity's item it needs.
    /// </summary>
    public class ItemRewardInfo
    {
        public uint m_nTarget = 0;
    }
}
