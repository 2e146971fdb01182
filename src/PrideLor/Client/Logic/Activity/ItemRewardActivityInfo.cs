using System.Collections.Generic;
using PrideLor.Client.Network.Activity;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The item-collecting activity: open or not, the item it counts and its rewards.
    /// </summary>
    public class ItemRewardActivityInfo
    {
        public bool m_ActivityOpen = false;
        public uint m_ItemType = 0;
        public List<ItemRewardInfo> m_ListRewardInfo = new List<ItemRewardInfo>();
    }
}
