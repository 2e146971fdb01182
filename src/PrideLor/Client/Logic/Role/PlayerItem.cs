using System.Collections.Generic;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// What a player owns: its items, and its seven-colour and handbook progress by cloth effect suit, as the server sent them.
    /// </summary>
    public class PlayerItem
    {
        public List<CItemBase> m_ListItem = new List<CItemBase>();
        public Dictionary<uint, ClothEffectSevenColorProgress> m_DicSevenColorProgress = new Dictionary<uint, ClothEffectSevenColorProgress>();
        public Dictionary<uint, ClothEffectHandbookProgress> m_DicHandbookProgress = new Dictionary<uint, ClothEffectHandbookProgress>();

        /// <summary>
        /// The transform cloth worn (0: none).
        /// </summary>
        public uint m_TransformClothID = 0;

        public bool HasTransformCloth()
        {
            return m_TransformClothID != 0;
        }

        /// <summary>
        /// Null for a suit with no progress.
        /// </summary>
        public ClothEffectSevenColorProgress GetClothEffectSevenColorProgress(uint suitID)
        {
            ClothEffectSevenColorProgress progress;
            return m_DicSevenColorProgress.TryGetValue(suitID, out progress) ? progress : null;
        }

        /// <summary>
        /// A suit with no progress yet gives progress 0.
        /// </summary>
        public ClothEffectHandbookProgress GetClothEffectHandbookcProgress(uint suitID)
        {
            ClothEffectHandbookProgress progress;
            return m_DicHandbookProgress.TryGetValue(suitID, out progress) ? progress : new ClothEffectHandbookProgress();
        }

        /// <summary>
        /// The first held item of the type; null when none is held.
        /// </summary>
        public CItemBase GetItemByType(uint itemType)
        {
            for (int i = 0; i < m_ListItem.Count; ++i)
            {
                if (m_ListItem[i].ItemInfo != null && m_ListItem[i].ItemInfo.m_nType == itemType)
                {
                    return m_ListItem[i];
                }
            }
            return null;
        }

        public uint GetAllItemTotalCount(uint itemType)
        {
            uint count = 0;
            for (int i = 0; i < m_ListItem.Count; ++i)
            {
                if (m_ListItem[i].ItemInfo != null && m_ListItem[i].ItemInfo.m_nType == itemType)
                {
                    count += m_ListItem[i].m_nCount;
                }
            }
            return count;
        }
    }
}
